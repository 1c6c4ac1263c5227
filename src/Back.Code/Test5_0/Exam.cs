using System;
using System.Windows.Forms;

using ExamFSFR.Schema;

namespace ExamFSFR.My
{
    public class Exam
    {
        public ExamFSFR.Schema.dsVerificationData.QUESTIONS_LISTDataTable _result_question_list = new dsVerificationData.QUESTIONS_LISTDataTable();
        public ExamFSFR.Schema.dsResult.ResultTrainingDataTable _result_list = new dsResult.ResultTrainingDataTable();
        public TestData5 _data = null;
        private ExamRule rule = null;
        private Random _r = null;
        private int _current_question;
        private int _start_question;
        private bool _is_delay_timer;
        public int _count_mark_true;
        public int _count_questions_mark;
        public int _count_question;
        public int _count_true;
        public int _count_false;
        public int _exam_time;
        private int _seconds;
        private System.Windows.Forms.Timer ExamTimer;
        public event System.EventHandler TimerTick;


        public bool is_first
        {
            get {
                {
                    return true;
                }
            }
        }

        public bool is_last
        {
            get {
                {
                    return true;
                }
            }
        }
        public Exam(TestData5 data)
        {
            this._data = data;

        }

        private void ExamTimer_Tick(object sender, EventArgs e)
        {
        }

        public void New()
        {
        }


        public void Start(int exam_time, int timer_delta, bool is_answer_random, bool is_question_random)
        {
        }

        public void Start_continuation(int exam_time, int timer_delta)
        {
        }

        protected virtual void SetQuestionList(ref dsTest.QUESTIONRow[] question_list, ExamRule rule, bool is_answer_random, bool is_question_random)
        {
        }

        private int RandomNext(int a, int n)
        {
            return 0;
        }

        private int RandomNext()
        {
            return 0;
        }

        private int Integer_Null()
        {
            return 0;
        }

        private int Integer_NotNull(int row, int index)
        {
            return 0;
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
        }

        private void RefreshTraining()
        {
        }

        public int Next(int question_id)
        {
            return 0;
        }

        private int NextIndex(int question_id)
        {
            return 0;
        }

        public int Prior()
        {
            return 0;
        }

        public int First()
        {
            return 0;
        }

        public int Last()
        {
            return 0;
        }

        public void SetAnswer(int question_id, int answer_id)
        {
        }

        public void Get_SelectQuestions()
        {
        }

        public void Get_RightQuestions()
        {
        }

        public void Get_WrongQuestions()
        {
        }

        public void Get_WithoutAnswerQuestions()
        {
        }

        private string NoAnswer(int answer_id)
        {
            return null;
        }

        public void LoadStatistic(dsStatistic dataset, int stat_id)
        {
        }
    }


}
