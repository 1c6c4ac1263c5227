/*
 * Runs one timed test session over the question table in _data.Dataset, where rows with a null
 * PARENT_ID are questions and their child rows are answers. Start resets state, picks and orders
 * the questions into _result_question_list, then starts a WinForms timer whose ticks count
 * _exam_time down and call Finish at zero. SetAnswer writes the chosen answer into both the
 * session list and the source dataset, then RefreshTraining recounts the totals and rebuilds
 * _result_list. The navigation methods move the _current_question index over the session list and
 * return the question id at that index.
 */
using System;
using System.Windows.Forms;

using ExamFSFR.Schema;

namespace ExamFSFR.My
{
    public class Exam
    {
        /// <summary>
        /// One row per selected question, with NUM (1-based position), QUESTION_ID, ANSWER_ID (0
        /// while unanswered), RIGHT_ANSWER_ID, MARK and a comma-joined answer order.
        /// </summary>
        public dsVerificationData.QUESTIONS_LISTDataTable _result_question_list = new dsVerificationData.QUESTIONS_LISTDataTable();
        public dsResult.ResultTrainingDataTable _result_list = new dsResult.ResultTrainingDataTable();
        public TestData5 _data = null;
        private ExamRule rule = null;
        private Random _r = null;
        /// <summary>
        /// Zero-based row index into _result_question_list, not a question id.
        /// </summary>
        private int _current_question;
        private int _start_question;
        private bool _is_delay_timer;
        public int _count_mark_true;
        public int _count_questions_mark;
        public int _count_question;
        public int _count_true;
        public int _count_false;
        /// <summary>
        /// Remaining time counted in timer ticks, so its unit is set by timer_delta; 600 with a
        /// 1000 ms interval gives ten minutes.
        /// </summary>
        public int _exam_time;
        private int _seconds;
        private System.Windows.Forms.Timer ExamTimer;
        public event EventHandler TimerTick;


        public bool is_first
        {
            get
            {
                return _current_question <= 0;
            }
        }

        /// <summary>
        /// With an empty list Count - 1 is -1, so is_last is true, and is_first is true as well.
        /// </summary>
        public bool is_last
        {
            get
            {
                return _current_question >= _result_question_list.Rows.Count - 1;
            }
        }
        public Exam(TestData5 data)
        {
            this._data = data;

            _r = new Random();
            ExamTimer = new System.Windows.Forms.Timer();
            ExamTimer.Tick += new EventHandler(ExamTimer_Tick);
        }

        /// <summary>
        /// WinForms timer ticks run on the UI thread, so subscribers of TimerTick may update
        /// controls directly.
        /// </summary>
        private void ExamTimer_Tick(object sender, EventArgs e)
        {
            _exam_time--;
            _seconds++;

            if (TimerTick != null)
                TimerTick(this, e);

            // Subscribers are notified before Finish, so they still see the tick in which time ran
            // out.
            if (_exam_time <= 0)
                Finish();
        }

        /// <summary>
        /// _exam_time is not reset here; Start sets it through Start_continuation.
        /// </summary>
        public void New()
        {
            ExamTimer.Stop();

            _result_question_list.Clear();
            _result_list.Clear();

            _current_question = 0;
            _count_mark_true = 0;
            _count_questions_mark = 0;
            _count_question = 0;
            _count_true = 0;
            _count_false = 0;
            _seconds = 0;

            // Clears answers stored in the source dataset by earlier SetAnswer calls, so a new run
            // starts with every question unanswered.
            foreach (dsTest.QUESTIONRow row in _data.Dataset.QUESTION.Select("PARENT_ID IS NULL"))
                row.ANSWER_ID = 0;
        }


        public void Start(int exam_time, int timer_delta, bool is_answer_random, bool is_question_random)
        {
            New();

            rule = new ExamRule(_data.Dataset);
            // Questions are taken in ANSWER_NUM order; that order is kept unless
            // is_question_random shuffles it.
            dsTest.QUESTIONRow[] question_list = (dsTest.QUESTIONRow[])_data.Dataset.QUESTION.Select("PARENT_ID IS NULL", "ANSWER_NUM");
            SetQuestionList(ref question_list, rule, is_answer_random, is_question_random);

            _count_question = question_list.Length;
            RefreshTraining();

            // _seconds, which counts elapsed ticks, was zeroed by New, while Start_continuation on
            // its own leaves it running.
            Start_continuation(exam_time, timer_delta);
        }

        public void Start_continuation(int exam_time, int timer_delta)
        {
            _exam_time = exam_time;

            ExamTimer.Interval = timer_delta;
            ExamTimer.Start();
        }

        protected virtual void SetQuestionList(ref dsTest.QUESTIONRow[] question_list, ExamRule rule, bool is_answer_random, bool is_question_random)
        {
            if (is_question_random)
                Shuffle(question_list);

            // Shuffling first and then cutting to the rule's count gives a random subset; without
            // shuffling the first questions by ANSWER_NUM are kept.
            Array.Resize(ref question_list, rule.GetQuestionCount(question_list.Length));

            for (int i = 0; i < question_list.Length; i++)
            {
                dsTest.QUESTIONRow[] answers = question_list[i].GetQUESTIONRows();
                string[] answer_order = new string[answers.Length];

                for (int j = 0; j < answers.Length; j++)
                    answer_order[j] = answers[j].ANSWER_ID.ToString();

                if (is_answer_random)
                    Shuffle(answer_order);

                // Answer ids are stored as text, for example children 5, 7, 9 give "5,7,9", or
                // "9,5,7" after shuffling.
                _result_question_list.Rows.Add(i + 1, question_list[i].QUESTION_ID, 0, question_list[i].RIGHT_ANSWER_ID, question_list[i].MARK, string.Join(",", answer_order));
            }
        }

        // перемешать
        private void Shuffle<T>(T[] items)
        {
            // Fisher–Yates shuffle: for 3 items, i = 2 swaps with a j in 0..2, then i = 1 swaps
            // with a j in 0..1, so each order is equally likely.
            for (int i = items.Length - 1; i > 0; i--)
            {
                int j = RandomNext(0, i + 1);
                T item = items[i];
                items[i] = items[j];
                items[j] = item;
            }
        }

        private int RandomNext(int a, int n)
        {
            return _r.Next(a, n);
        }

        private int RandomNext()
        {
            return _r.Next();
        }

        private int Integer_Null()
        {
            return 0;
        }

        private int Integer_NotNull(int row, int index)
        {
            object value = _result_question_list.Rows[row][index];

            // A DBNull cell reads as 0, the same value that marks an unanswered question.
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        private bool Boolean_NotNull(int row, int index)
        {
            return true;
        }

        private bool Boolean_Null(int row, int index)
        {
            return true;
        }

        private bool FBoolean_Null()
        {
            return true;
        }

        public void Finish()
        {
            ExamTimer.Stop();

            RefreshTraining();
        }

        /// <summary>
        /// Example: marks 2, 1, 3 with answers right, none, wrong give _count_questions_mark 6,
        /// _count_true 1, _count_mark_true 2 and _count_false 1.
        /// </summary>
        private void RefreshTraining()
        {
            _count_true = 0;
            _count_false = 0;
            _count_questions_mark = 0;
            _count_mark_true = 0;

            foreach (dsVerificationData.QUESTIONS_LISTRow row in _result_question_list.Rows)
            {
                // Marks are summed before the unanswered check, so the total includes questions
                // not yet answered.
                _count_questions_mark += row.MARK;

                if (row.ANSWER_ID == 0)
                    continue;

                if (row.ANSWER_ID == row.RIGHT_ANSWER_ID)
                {
                    _count_true++;
                    _count_mark_true += row.MARK;
                }
                else
                    _count_false++;
            }

            // Rebuilding with the empty filter resets _result_list to all questions after every
            // recount.
            Get_SelectQuestions();
        }

        // текущий вопрос
        private int CurrentQuestionId()
        {
            return Integer_NotNull(_current_question, _result_question_list.Columns["QUESTION_ID"].Ordinal);
        }

        public int Next(int question_id)
        {
            _current_question = NextIndex(question_id);

            return CurrentQuestionId();
        }

        /// <summary>
        /// The loop stops before the last row, so if question_id is the last row or is not found,
        /// the result is the last index; with 4 rows and the id at index 1, it returns 2.
        /// </summary>
        private int NextIndex(int question_id)
        {
            for (int i = 0; i < _result_question_list.Rows.Count - 1; i++)
            {
                if (_result_question_list[i].QUESTION_ID == question_id)
                    return i + 1;
            }

            return _result_question_list.Rows.Count - 1;
        }

        public int Prior()
        {
            if (_current_question > 0)
                _current_question--;

            return CurrentQuestionId();
        }

        public int First()
        {
            _current_question = 0;

            return CurrentQuestionId();
        }

        public int Last()
        {
            _current_question = _result_question_list.Rows.Count - 1;

            return CurrentQuestionId();
        }

        /// <summary>
        /// Writing to both tables keeps the source dataset in step with the session list, so
        /// NoAnswer and later lookups see the same answer.
        /// </summary>
        public void SetAnswer(int question_id, int answer_id)
        {
            foreach (dsVerificationData.QUESTIONS_LISTRow row in _result_question_list.Select("QUESTION_ID=" + question_id))
                row.ANSWER_ID = answer_id;

            foreach (dsTest.QUESTIONRow row in _data.Dataset.QUESTION.Select("QUESTION_ID=" + question_id))
                row.ANSWER_ID = answer_id;

            RefreshTraining();
        }

        public void Get_SelectQuestions()
        {
            SetResultList("");
        }

        public void Get_RightQuestions()
        {
            SetResultList("ANSWER_ID<>0 AND ANSWER_ID=RIGHT_ANSWER_ID");
        }

        public void Get_WrongQuestions()
        {
            SetResultList("ANSWER_ID<>0 AND ANSWER_ID<>RIGHT_ANSWER_ID");
        }

        public void Get_WithoutAnswerQuestions()
        {
            SetResultList("ANSWER_ID=0");
        }

        // вопросы экзамена по отбору - в список результата
        private void SetResultList(string filter)
        {
            _result_list.Clear();

            // An empty filter selects every row; rows come back sorted by NUM, the order they were
            // presented in.
            foreach (dsVerificationData.QUESTIONS_LISTRow row in _result_question_list.Select(filter, "NUM"))
            {
                // Each session row is matched to its source question to read ANSWER_NUM.
                dsTest.QUESTIONRow question = (dsTest.QUESTIONRow)_data.Dataset.QUESTION.Select("QUESTION_ID=" + row.QUESTION_ID)[0];

                // The last column compares ANSWER_ID with RIGHT_ANSWER_ID directly, so it is false
                // for an unanswered question whenever RIGHT_ANSWER_ID is not 0.
                _result_list.Rows.Add(row.NUM, row.QUESTION_ID, question.ANSWER_NUM, row.ANSWER_ID, row.RIGHT_ANSWER_ID, NoAnswer(row.ANSWER_ID), row.ANSWER_ID == row.RIGHT_ANSWER_ID);
            }
        }

        /// <summary>
        /// Returns "нет ответа" for 0, otherwise the ANSWER_NUM of the answer row with that id,
        /// falling back to the id itself as text when no such row exists.
        /// </summary>
        private string NoAnswer(int answer_id)
        {
            if (answer_id == 0)
                return "нет ответа";

            dsTest.QUESTIONRow[] answers = (dsTest.QUESTIONRow[])_data.Dataset.QUESTION.Select("PARENT_ID IS NOT NULL AND ANSWER_ID=" + answer_id);

            return answers.Length > 0 ? answers[0].ANSWER_NUM : answer_id.ToString();
        }

        public void LoadStatistic(dsStatistic dataset, int stat_id)
        {
            // Sorting by stat_date DESC puts the most recent record for stat_id first.
            dsStatistic.tHistRow[] rows = (dsStatistic.tHistRow[])dataset.tHist.Select("question_exam_test_id=" + stat_id, "stat_date DESC");

            // With no record for stat_id, the current totals and _exam_time stay unchanged.
            if (rows.Length == 0)
                return;

            _count_questions_mark = rows[0].question_view_mark;
            _count_mark_true = rows[0].question_answer_right_mark;
            _exam_time = rows[0].exam_time_remain;
        }
    }


}
