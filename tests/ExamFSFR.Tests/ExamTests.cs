/*
 * Drives Exam directly against StatMain.TestData. Each test calls Start with timing values and two
 * flags, and may answer questions through SetAnswer. It then checks counters, navigation, filters,
 * the timer or statistics loaded from a file. xUnit creates a new instance per test, so every test
 * gets its own freshly built Exam. The expected counts assume eight top-level questions in the
 * loaded data.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExamFSFR.My;
using ExamFSFR.Schema;
using Xunit;

namespace ExamFSFR.Tests
{
    // Экзамен: Exam над данными из data.dat
    public class ExamTests
    {
        private readonly Exam exam;

        public ExamTests()
        {
            // SetInfo must run before new Exam, because the Exam is built from StatMain.TestData.
            StatMain.SetInfo();
            exam = new Exam(StatMain.TestData);
        }

        // ответить на вопросы по порядку: right верно, wrong неверно, остальные без ответа
        private void Answer(int right, int wrong)
        {
            // Only the first right + wrong entries of _result_question_list are answered, in list
            // order. The first right of them get the right answer and the rest of that range get a
            // wrong one.
            for (int i = 0; i < right + wrong; i++)
            {
                dsVerificationData.QUESTIONS_LISTRow row = exam._result_question_list[i];
                // A wrong answer is QUESTION_ID*100+1, or +2 when +1 is the right one. For
                // question 4 with right answer 402 it picks 401, and with right answer 401 it
                // picks 402. This relies on answer IDs following that numbering.
                int answer_id = i < right ? row.RIGHT_ANSWER_ID : row.RIGHT_ANSWER_ID == row.QUESTION_ID * 100 + 1 ? row.QUESTION_ID * 100 + 2 : row.QUESTION_ID * 100 + 1;
                exam.SetAnswer(row.QUESTION_ID, answer_id);
            }
        }

        [Fact]
        public void Exam_CountsRightAndWrongAnswersAndMarks()
        {
            exam.Start(600, 1000, true, true);
            Answer(3, 2);
            exam.Finish();

            var list = exam._result_question_list.Rows.Cast<dsVerificationData.QUESTIONS_LISTRow>().ToList();
            Assert.Equal(8, exam._count_question);
            Assert.Equal(3, exam._count_true);
            Assert.Equal(2, exam._count_false);
            // The total marks cover all eight listed questions, answered or not. The true marks
            // cover only the first three, which Answer got right.
            Assert.Equal(list.Sum(r => r.MARK), exam._count_questions_mark);
            Assert.Equal(list.Take(3).Sum(r => r.MARK), exam._count_mark_true);
            // ответ записан и в вопрос теста (его читает карта результатов)
            Assert.Equal(list[0].RIGHT_ANSWER_ID, ((dsTest.QUESTIONRow)StatMain.TestData.Dataset.QUESTION.Select("QUESTION_ID=" + list[0].QUESTION_ID)[0]).ANSWER_ID);
        }

        [Fact]
        public void Navigation_StopsAtBothEnds()
        {
            exam.Start(600, 1000, false, false);

            Assert.Equal(1, exam.First());
            Assert.True(exam.is_first);
            Assert.False(exam.is_last);
            // At the first question Prior stays at 1, and at the last one Next(8) stays at 8.
            // Prior then steps back from 8 to 7.
            Assert.Equal(1, exam.Prior());
            Assert.Equal(2, exam.Next(1));
            Assert.False(exam.is_first);
            Assert.Equal(8, exam.Last());
            Assert.True(exam.is_last);
            Assert.Equal(8, exam.Next(8));
            Assert.Equal(7, exam.Prior());
        }

        [Fact]
        public void Filters_SelectRightWrongAndUnanswered()
        {
            exam.Start(600, 1000, false, false);
            Answer(3, 2);
            exam.Finish();

            exam.Get_SelectQuestions();
            // With both flags false, the list follows question IDs, so Answer(3, 2) makes 1-3
            // right, 4-5 wrong and 6-8 unanswered. Each Get_ call refills _result_list with one of
            // these groups.
            Assert.Equal(8, exam._result_list.Rows.Count);
            exam.Get_RightQuestions();
            Assert.Equal(new[] { 1, 2, 3 }, exam._result_list.Select().Select(r => (int)r["QUESTION_ID"]));
            Assert.All(exam._result_list.Select(), r => Assert.True((bool)r["IS_RIGHT"]));
            exam.Get_WrongQuestions();
            Assert.Equal(new[] { 4, 5 }, exam._result_list.Select().Select(r => (int)r["QUESTION_ID"]));
            Assert.Equal("1", exam._result_list.Rows[0]["ANSWER"]);
            exam.Get_WithoutAnswerQuestions();
            Assert.Equal(new[] { 6, 7, 8 }, exam._result_list.Select().Select(r => (int)r["QUESTION_ID"]));
            Assert.Equal("нет ответа", exam._result_list.Rows[0]["ANSWER"]);
        }

        [Fact]
        public void Timer_FinishesExamWhenTimeRunsOut()
        {
            int ticks = 0;
            exam.TimerTick += (sender, e) => ticks++;
            // The test expects three ticks to bring _exam_time from 3 to 0, and no tick after
            // that, even though the loop runs on for 1.5 s.
            exam.Start(3, 10, false, false);

            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 1500)
            {
                // Messages are pumped between short sleeps, so that tick events delivered through
                // the message queue can run on the test thread.
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }

            Assert.Equal(0, exam._exam_time);
            Assert.Equal(3, ticks);
        }

        [Fact]
        public void RandomOrder_HoldsEveryQuestionAndAnswerOnce()
        {
            exam.Start(600, 1000, true, true);

            var list = exam._result_question_list.Rows.Cast<dsVerificationData.QUESTIONS_LISTRow>().ToList();
            // Whatever order Start chose, each ID 1-8 must appear once, while NUM runs 1-8 in row
            // order.
            Assert.Equal(Enumerable.Range(1, 8), list.Select(r => r.QUESTION_ID).OrderBy(id => id));
            Assert.Equal(Enumerable.Range(1, 8), list.Select(r => r.NUM));
            foreach (var row in list)
            {
                var answers = StatMain.TestData.Dataset.QUESTION.Select("PARENT_ID=" + row.QUESTION_ID).Select(r => r["ANSWER_ID"].ToString());
                // ANSWER_ORDER is a comma list of the question's answer IDs. Sorting both sides
                // checks that it is a permutation of the child rows under PARENT_ID.
                Assert.Equal(answers.OrderBy(a => a), row.ANSWER_ORDER.Split(',').OrderBy(a => a));
            }
        }

        [Fact]
        public void Rule_TakesTheTestsQuestionCount()
        {
            StatMain.TestData.Dataset.tTest.Rows[0]["question_count"] = 5;

            exam.Start(600, 1000, false, true);

            Assert.Equal(5, exam._count_question);
            Assert.Equal(5, exam._result_question_list.Rows.Count);
        }

        [Fact]
        public void LoadStatistic_TakesMarksAndTimeLeftOfTheTest()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                Statistic statistic = new Statistic(file);
                statistic.Load();
                // Both attempts are of the same test: today's has 15 marks, 9 right and 300 left;
                // yesterday's has 20, 4 and 100.
                statistic.AddExam(DateTime.Now, 15, 9, 60d, "", "00:10:00", 300, StatMain.TestData.Dataset);
                statistic.AddExam(DateTime.Now.AddDays(-1), 20, 4, 20d, "", "00:05:00", 100, StatMain.TestData.Dataset);

                // как при новом запуске программы: статистика читается из файла
                statistic = new Statistic(file);
                statistic.Load();
                // The asserts expect today's attempt (15, 9, 300), although yesterday's was added
                // after it.
                exam.LoadStatistic(statistic.Dataset, 0);

                Assert.Equal(15, exam._count_questions_mark);
                Assert.Equal(9, exam._count_mark_true);
                Assert.Equal(300, exam._exam_time);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
