/*
 * Runs an exam or training session over the questions in StatMain.TestData, then shows its result.
 * Starting either mode starts the Exam timer and goes through StartQuestions, which sets _state,
 * draws the result map and shows the first question. The navigation buttons and map clicks all end
 * in ShowQuestion, which rebuilds the answer radio buttons in the exam's stored order. Choosing an
 * answer passes it to Exam.SetAnswer, and in training also marks it on the map. Finish, reached
 * from the confirm dialog or when the timer runs out, records statistics and moves _state to a
 * result state, where the filter buttons redraw the map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExamFSFR.My;
using ExamFSFR.Schema;

namespace ExamFSFR
{
    // Главное окно: экзамен, тренировка, карта результатов, статистика и темы
    public class General : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private Button bExam;
        private Button bTrain;
        private Button bFinish;
        private Button bStatistic;
        private Button bTheme;
        private Label lTime;
        private Panel panelFilter;
        private Button bAll;
        private Button bRight;
        private Button bWrong;
        private Button bNoAnswer;
        private Panel panelMap;
        private Panel panelQuestion;
        private Label lQuestion;
        private TextBox tbQuestion;
        private Panel panelAnswers;
        private Button bFirst;
        private Button bPrior;
        private Button bNext;
        private Button bLast;

        /// <summary>
        /// Test dataset shared with the exam and the map; every question and answer lookup in this
        /// form runs Select on its QUESTION table.
        /// </summary>
        private dsTest _ds;
        private Exam _exam;
        private ResultMap _map;
        private Statistic _statistic;
        /// <summary>
        /// Decides which buttons are enabled, whether answers can still be changed and whether the
        /// timer may end the session; RefreshButtons must run after each change.
        /// </summary>
        private FormState _state = FormState.None;
        /// <summary>
        /// Id of the question on screen; Next and the answer handler both work from it, so
        /// ShowQuestion sets it before anything else.
        /// </summary>
        private int _question_id;
        /// <summary>
        /// Radio button and answer text pairs for the current question, cleared and refilled by
        /// ShowQuestion.
        /// </summary>
        private List<AnswerControl> _answers = new List<AnswerControl>();

        public General()
        {
            InitializeComponent();
            this.Text = "Тренажёр ФСФР " + StatMain.ProgramVertion;

            _ds = StatMain.TestData.Dataset;

            // The statistics file lives in the user's folder; loading it here puts past attempts
            // in place before Finish adds a new one.
            _statistic = new Statistic(StatMain._user_data._folder + StatMain.FileStatisticName);
            _statistic.Load();

            _exam = new Exam(StatMain.TestData);
            // Each tick updates the time label and may end the session; see Exam_TimerTick.
            _exam.TimerTick += new EventHandler(Exam_TimerTick);

            _map = new ResultMap(_ds);
            _map.SetParam(panelMap, 10, 10, 250, 40, 40, 5, 5);
            // Clicks on map cells go to Map_Click, which reads the question row from the clicked
            // control's Tag.
            _map.Click += new EventHandler(Map_Click);

            // State is None here, so only exam, training, statistics and themes are usable.
            RefreshButtons();
        }

        //*********************************************************
        private void bExam_Click(object sender, EventArgs e)
        {
            // Both modes start a session of the same length from StatMain.exam_time; training
            // differs only in the two flags and the state passed on.
            _exam.Start(StatMain.exam_time, 1000, true, true);
            StartQuestions(FormState.Exam_start);
        }

        private void bTrain_Click(object sender, EventArgs e)
        {
            _exam.Start(StatMain.exam_time, 1000, false, false);
            StartQuestions(FormState.Train_start);
        }

        private void StartQuestions(FormState state)
        {
            _state = state;
            // The map is drawn from the questions in the exam's result list, with the mode
            // deciding the flag.
            _map.Show(0, ResultRows(), _state == FormState.Exam_start, false);

            RefreshButtons();
            // Needs _state set first, because ShowQuestion enables the answer buttons only while a
            // session runs.
            ShowQuestion(_exam.First());
            RefreshTime();
        }

        private void bFinish_Click(object sender, EventArgs e)
        {
            using (MyMessageBox box = new MyMessageBox("Завершить и посмотреть результат?", "Завершение"))
            {
                // Any result other than OK leaves the session running.
                if (box.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            Finish();
        }

        // завершение: результат, карта с ответами, статистика
        private void Finish()
        {
            // Read before _state is overwritten below, because only the state tells which
            // statistics entry to write.
            bool is_exam = _state == FormState.Exam_start;

            _exam.Finish();
            _state = is_exam ? FormState.Exam_stop_with_result : FormState.Train_stop_with_result;

            // Percentage of marks earned, guarded against zero marks; e.g. 15 of 20 marks gives
            // 75, shown as "75%".
            double proc = _exam._count_questions_mark == 0 ? 0d : 100d * _exam._count_mark_true / _exam._count_questions_mark;

            // For an exam, time spent is the configured total minus the seconds left, e.g. 5400 -
            // 1800 = 3600 gives "01:00:00"; the remaining seconds are passed too.
            if (is_exam)
                _statistic.AddExam(DateTime.Now, _exam._count_questions_mark, _exam._count_mark_true, proc, "",
                    TimeSpan.FromSeconds(StatMain.exam_time - _exam._exam_time).ToString(@"hh\:mm\:ss"), _exam._exam_time, _ds);
            else
            {
                _statistic.AddTrain(DateTime.Now, _exam._count_questions_mark, _exam._count_mark_true, proc, "", _ds);
                // Training results are written to the file at once.
                _statistic.Save();
            }

            // The result map is drawn first, then the buttons are set for the new state, then the
            // current question is redrawn so its answer buttons become disabled.
            ShowResult();
            RefreshButtons();
            ShowQuestion(_question_id);

            using (MyMessageBox box = new MyMessageBox("Верных ответов: " + _exam._count_true + " из " + _exam._count_question
                + Environment.NewLine + "Баллы: " + _exam._count_mark_true + " из " + _exam._count_questions_mark
                + Environment.NewLine + "Процент: " + proc.ToString("0.#") + "%", "Результат"))
                box.ShowDialog(this);
        }

        private void Exam_TimerTick(object sender, EventArgs e)
        {
            // The state check below keeps Finish from running again on later ticks, since Finish
            // moves _state to a result state.
            RefreshTime();

            // время вышло
            if (_exam._exam_time <= 0 && (_state == FormState.Exam_start || _state == FormState.Train_start))
                Finish();
        }

        //*********************************************************
        private void bAll_Click(object sender, EventArgs e)
        {
            // Each filter button asks the exam to refill its result list, then redraws the map
            // from it.
            _exam.Get_SelectQuestions();
            ShowResult();
        }

        private void bRight_Click(object sender, EventArgs e)
        {
            _exam.Get_RightQuestions();
            ShowResult();
        }

        private void bWrong_Click(object sender, EventArgs e)
        {
            _exam.Get_WrongQuestions();
            ShowResult();
        }

        private void bNoAnswer_Click(object sender, EventArgs e)
        {
            _exam.Get_WithoutAnswerQuestions();
            ShowResult();
        }

        // карта с результатом по вопросам из списка результата
        private void ShowResult()
        {
            // Redraws only the questions in the current result list, then marks each one with the
            // given and the right answer.
            _map.Show(0, ResultRows(), _state == FormState.Exam_stop_with_result, true);

            foreach (DataRow row in _exam._result_list.Rows)
                _map.SetAnswerExam((int)row["QUESTION_ID"], (int)row["RIGHT_ANSWER_ID"], (int)row["ANSWER_ID"]);
        }

        private dsTest.QUESTIONRow[] ResultRows()
        {
            List<dsTest.QUESTIONRow> rows = new List<dsTest.QUESTIONRow>();

            // Looks up each listed question in the test table; an id with no QUESTION row makes
            // the [0] index throw.
            foreach (DataRow row in _exam._result_list.Rows)
                rows.Add((dsTest.QUESTIONRow)_ds.QUESTION.Select("QUESTION_ID=" + row["QUESTION_ID"])[0]);

            return rows.ToArray();
        }

        //*********************************************************
        private void bStatistic_Click(object sender, EventArgs e)
        {
            using (fStatistic form = new fStatistic(_statistic, StatisticType.Exam_and_Train))
                form.ShowDialog(this);
        }

        private void bTheme_Click(object sender, EventArgs e)
        {
            using (Theme form = new Theme(_ds))
                form.ShowDialog(this);
        }

        //*********************************************************
        private void bFirst_Click(object sender, EventArgs e)
        {
            ShowQuestion(_exam.First());
        }

        private void bPrior_Click(object sender, EventArgs e)
        {
            ShowQuestion(_exam.Prior());
        }

        private void bNext_Click(object sender, EventArgs e)
        {
            ShowQuestion(_exam.Next(_question_id));
        }

        private void bLast_Click(object sender, EventArgs e)
        {
            ShowQuestion(_exam.Last());
        }

        // переход к вопросу, нажатому на карте
        private void Map_Click(object sender, EventArgs e)
        {
            // Before the first session there is no question list to move through.
            if (_state == FormState.None)
                return;

            int question_id = ((dsTest.QUESTIONRow)((Control)sender).Tag).QUESTION_ID;
            // Questions in exam order by NUM, so the index found below is the clicked question's
            // position.
            DataRow[] list = _exam._result_question_list.Select("", "NUM");

            // The exam offers First and Next from a given id, so the clicked question is reached
            // as the one after its predecessor; e.g. the third is reached by Next with the id of
            // the second.
            for (int i = 0; i < list.Length; i++)
            {
                if ((int)list[i]["QUESTION_ID"] == question_id)
                    ShowQuestion(i == 0 ? _exam.First() : _exam.Next((int)list[i - 1]["QUESTION_ID"]));
            }
        }

        //*********************************************************
        // текущий вопрос и его ответы в порядке экзамена
        private void ShowQuestion(int question_id)
        {
            _question_id = question_id;

            // The question row supplies the text and number; the QUESTIONS_LIST row supplies
            // position, answer order and the recorded answer.
            dsTest.QUESTIONRow question = (dsTest.QUESTIONRow)_ds.QUESTION.Select("QUESTION_ID=" + question_id)[0];
            dsVerificationData.QUESTIONS_LISTRow item = (dsVerificationData.QUESTIONS_LISTRow)_exam._result_question_list.Select("QUESTION_ID=" + question_id)[0];

            // E.g. "Вопрос 3 из 20 (№ …)", with the question's own ANSWER_NUM in brackets.
            lQuestion.Text = "Вопрос " + item.NUM + " из " + _exam._count_question + " (№ " + question.ANSWER_NUM + ")";
            tbQuestion.Text = question.TEXT;

            panelAnswers.Controls.Clear();
            _answers.Clear();

            // ANSWER_ORDER is a comma list of ANSWER_ID values giving the display order; each
            // value is matched to a row by PARENT_ID and ANSWER_ID below.
            string[] answer_order = item.ANSWER_ORDER.Split(',');

            for (int i = 0; i < answer_order.Length; i++)
            {
                dsTest.QUESTIONRow answer = (dsTest.QUESTIONRow)_ds.QUESTION.Select("PARENT_ID=" + question_id + " AND ANSWER_ID=" + answer_order[i])[0];

                RadioButton rb = new RadioButton();
                // Rows are 55 pixels apart: for order "3,1,2" the buttons sit at y 10, 65 and 120,
                // with the text boxes 5 pixels higher.
                rb.Location = new Point(5, 10 + i * 55);
                rb.Size = new Size(20, 20);
                rb.Tag = answer.ANSWER_ID;
                // Checked is set before the handler is attached, so restoring a recorded answer
                // does not call SetAnswer again.
                rb.Checked = answer.ANSWER_ID == item.ANSWER_ID;
                // Outside a running session the buttons show the choice but cannot change it.
                rb.Enabled = _state == FormState.Exam_start || _state == FormState.Train_start;
                rb.CheckedChanged += new EventHandler(Answer_CheckedChanged);

                TextBox txt = new TextBox();
                txt.Multiline = true;
                txt.Location = new Point(30, 5 + i * 55);
                txt.Size = new Size(panelAnswers.Width - 40, 50);
                txt.ReadOnly = true;

                // All radio buttons share panelAnswers, so checking one unchecks the others.
                panelAnswers.Controls.Add(rb);
                panelAnswers.Controls.Add(txt);
                txt.Text = answer.TEXT;
                _answers.Add(new AnswerControl(rb, txt));
            }

            bFirst.Enabled = bPrior.Enabled = !_exam.is_first;
            bNext.Enabled = bLast.Enabled = !_exam.is_last;

            _map.SetFocus(0, 0, false);
            _map.SetFocus(0, question_id, true);
        }

        private void Answer_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            // The event also fires for the button being unchecked; only the newly checked one
            // records an answer.
            if (!rb.Checked)
                return;

            // The right answer is read from the question list, for the training mark on the map
            // below.
            int right_answer_id = (int)_exam._result_question_list.Select("QUESTION_ID=" + _question_id)[0]["RIGHT_ANSWER_ID"];

            _exam.SetAnswer(_question_id, (int)rb.Tag);

            // тренировка: верно или нет - сразу на карте
            if (_state == FormState.Train_start)
                _map.SetAnswer(0, _question_id, right_answer_id, (int)rb.Tag);
        }

        //*********************************************************
        private void RefreshTime()
        {
            // Splits the seconds left into minutes and seconds, e.g. 125 gives "Осталось 02:05".
            lTime.Text = string.Format("Осталось {0:00}:{1:00}", _exam._exam_time / 60, _exam._exam_time % 60);
        }

        private void RefreshButtons()
        {
            // State None is neither, so then only exam and training can start.
            bool is_start = _state == FormState.Exam_start || _state == FormState.Train_start;
            bool is_result = _state == FormState.Exam_stop_with_result || _state == FormState.Train_stop_with_result;

            bExam.Enabled = bTrain.Enabled = !is_start;
            bFinish.Enabled = is_start;
            bAll.Enabled = bRight.Enabled = bWrong.Enabled = bNoAnswer.Enabled = is_result;
            // Navigation works during a session and while viewing results; ShowQuestion then
            // narrows it by position.
            bFirst.Enabled = bPrior.Enabled = bNext.Enabled = bLast.Enabled = is_start || is_result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Docking is laid out in reverse order of addition: panelTop, added last, takes the top
        /// edge first, then panelFilter below it and panelMap on the left, and panelQuestion fills
        /// the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.bExam = new Button();
            this.bTrain = new Button();
            this.bFinish = new Button();
            this.bStatistic = new Button();
            this.bTheme = new Button();
            this.lTime = new Label();
            this.panelFilter = new Panel();
            this.bAll = new Button();
            this.bRight = new Button();
            this.bWrong = new Button();
            this.bNoAnswer = new Button();
            this.panelMap = new Panel();
            this.panelQuestion = new Panel();
            this.lQuestion = new Label();
            this.tbQuestion = new TextBox();
            this.panelAnswers = new Panel();
            this.bFirst = new Button();
            this.bPrior = new Button();
            this.bNext = new Button();
            this.bLast = new Button();
            this.panelTop.SuspendLayout();
            this.panelFilter.SuspendLayout();
            this.panelQuestion.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.bExam);
            this.panelTop.Controls.Add(this.bTrain);
            this.panelTop.Controls.Add(this.bFinish);
            this.panelTop.Controls.Add(this.bStatistic);
            this.panelTop.Controls.Add(this.bTheme);
            this.panelTop.Controls.Add(this.lTime);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(900, 40);
            // 
            // bExam
            // 
            this.bExam.Location = new Point(10, 8);
            this.bExam.Name = "bExam";
            this.bExam.Size = new Size(100, 26);
            this.bExam.Text = "Экзамен";
            this.bExam.Click += new EventHandler(this.bExam_Click);
            // 
            // bTrain
            // 
            this.bTrain.Location = new Point(115, 8);
            this.bTrain.Name = "bTrain";
            this.bTrain.Size = new Size(100, 26);
            this.bTrain.Text = "Тренировка";
            this.bTrain.Click += new EventHandler(this.bTrain_Click);
            // 
            // bFinish
            // 
            this.bFinish.Location = new Point(220, 8);
            this.bFinish.Name = "bFinish";
            this.bFinish.Size = new Size(100, 26);
            this.bFinish.Text = "Завершить";
            this.bFinish.Click += new EventHandler(this.bFinish_Click);
            // 
            // bStatistic
            // 
            this.bStatistic.Location = new Point(340, 8);
            this.bStatistic.Name = "bStatistic";
            this.bStatistic.Size = new Size(100, 26);
            this.bStatistic.Text = "Статистика";
            this.bStatistic.Click += new EventHandler(this.bStatistic_Click);
            // 
            // bTheme
            // 
            this.bTheme.Location = new Point(445, 8);
            this.bTheme.Name = "bTheme";
            this.bTheme.Size = new Size(100, 26);
            this.bTheme.Text = "Темы";
            this.bTheme.Click += new EventHandler(this.bTheme_Click);
            // 
            // lTime
            // 
            this.lTime.Location = new Point(700, 12);
            this.lTime.Name = "lTime";
            this.lTime.Size = new Size(190, 20);
            this.lTime.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.bAll);
            this.panelFilter.Controls.Add(this.bRight);
            this.panelFilter.Controls.Add(this.bWrong);
            this.panelFilter.Controls.Add(this.bNoAnswer);
            this.panelFilter.Dock = DockStyle.Top;
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new Size(900, 36);
            // 
            // bAll
            // 
            this.bAll.Location = new Point(10, 4);
            this.bAll.Name = "bAll";
            this.bAll.Size = new Size(100, 26);
            this.bAll.Text = "Все";
            this.bAll.Click += new EventHandler(this.bAll_Click);
            // 
            // bRight
            // 
            this.bRight.Location = new Point(115, 4);
            this.bRight.Name = "bRight";
            this.bRight.Size = new Size(100, 26);
            this.bRight.Text = "Верные";
            this.bRight.Click += new EventHandler(this.bRight_Click);
            // 
            // bWrong
            // 
            this.bWrong.Location = new Point(220, 4);
            this.bWrong.Name = "bWrong";
            this.bWrong.Size = new Size(100, 26);
            this.bWrong.Text = "Неверные";
            this.bWrong.Click += new EventHandler(this.bWrong_Click);
            // 
            // bNoAnswer
            // 
            this.bNoAnswer.Location = new Point(325, 4);
            this.bNoAnswer.Name = "bNoAnswer";
            this.bNoAnswer.Size = new Size(100, 26);
            this.bNoAnswer.Text = "Без ответа";
            this.bNoAnswer.Click += new EventHandler(this.bNoAnswer_Click);
            // 
            // panelMap
            // 
            this.panelMap.BorderStyle = BorderStyle.FixedSingle;
            this.panelMap.Dock = DockStyle.Left;
            this.panelMap.Name = "panelMap";
            this.panelMap.Size = new Size(260, 524);
            // 
            // panelQuestion
            // 
            this.panelQuestion.Controls.Add(this.lQuestion);
            this.panelQuestion.Controls.Add(this.tbQuestion);
            this.panelQuestion.Controls.Add(this.panelAnswers);
            this.panelQuestion.Controls.Add(this.bFirst);
            this.panelQuestion.Controls.Add(this.bPrior);
            this.panelQuestion.Controls.Add(this.bNext);
            this.panelQuestion.Controls.Add(this.bLast);
            this.panelQuestion.Dock = DockStyle.Fill;
            this.panelQuestion.Name = "panelQuestion";
            // 
            // lQuestion
            // 
            this.lQuestion.Location = new Point(10, 10);
            this.lQuestion.Name = "lQuestion";
            this.lQuestion.Size = new Size(600, 20);
            // 
            // tbQuestion
            // 
            this.tbQuestion.Location = new Point(10, 35);
            this.tbQuestion.Multiline = true;
            this.tbQuestion.Name = "tbQuestion";
            this.tbQuestion.ReadOnly = true;
            this.tbQuestion.Size = new Size(610, 70);
            // 
            // panelAnswers
            // 
            this.panelAnswers.Location = new Point(10, 115);
            this.panelAnswers.Name = "panelAnswers";
            this.panelAnswers.Size = new Size(610, 230);
            // 
            // bFirst
            // 
            this.bFirst.Location = new Point(10, 360);
            this.bFirst.Name = "bFirst";
            this.bFirst.Size = new Size(50, 26);
            this.bFirst.Text = "««";
            this.bFirst.Click += new EventHandler(this.bFirst_Click);
            // 
            // bPrior
            // 
            this.bPrior.Location = new Point(65, 360);
            this.bPrior.Name = "bPrior";
            this.bPrior.Size = new Size(50, 26);
            this.bPrior.Text = "‹";
            this.bPrior.Click += new EventHandler(this.bPrior_Click);
            // 
            // bNext
            // 
            this.bNext.Location = new Point(120, 360);
            this.bNext.Name = "bNext";
            this.bNext.Size = new Size(50, 26);
            this.bNext.Text = "›";
            this.bNext.Click += new EventHandler(this.bNext_Click);
            // 
            // bLast
            // 
            this.bLast.Location = new Point(175, 360);
            this.bLast.Name = "bLast";
            this.bLast.Size = new Size(50, 26);
            this.bLast.Text = "»»";
            this.bLast.Click += new EventHandler(this.bLast_Click);
            // 
            // General
            // 
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.panelQuestion);
            this.Controls.Add(this.panelMap);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.panelTop);
            this.Name = "General";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.panelTop.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelQuestion.ResumeLayout(false);
            this.panelQuestion.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
