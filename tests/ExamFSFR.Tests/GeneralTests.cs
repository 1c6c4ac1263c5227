/*
 * Runs the General window the way a user would. Buttons are pressed with PerformClick, answers are
 * given by checking radio buttons, and results are read back from the statistic file and the map
 * panel. Each test uses its own temp folder as user data. A timer presses OK on every open
 * MyMessageBox so that confirmation and result boxes do not hold up the test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExamFSFR.My;
using ExamFSFR.Schema;
using Xunit;

namespace ExamFSFR.Tests
{
    // Главное окно: экзамен, тренировка и результаты, как их проходит пользователь
    public class GeneralTests : IDisposable
    {
        /// <summary>
        /// The trailing separator lets file names be appended directly, as in folder +
        /// StatMain.FileStatisticName.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
        private readonly General form;
        private readonly Timer press_ok = new Timer();

        public GeneralTests()
        {
            StatMain.SetInfo();
            // The folder does not exist yet, so UserData creates it and sets _is_restart.
            StatMain._user_data = new UserData(folder);
            form = new General();
            form.Show();

            // окна MyMessageBox (подтверждение, результат) закрываем кнопкой OK
            press_ok.Interval = 50;
            press_ok.Tick += (sender, e) =>
            {
                // ToList copies the open forms first, since pressing OK may close a box and change
                // Application.OpenForms during the loop.
                foreach (MyMessageBox box in Application.OpenForms.OfType<MyMessageBox>().ToList())
                    box.bOk.PerformClick();
            };
            press_ok.Start();
        }

        public void Dispose()
        {
            press_ok.Stop();
            form.Dispose();
            Directory.Delete(folder, true);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches the whole control tree. Indexing with [0] throws if no control has that
            // name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private void Click(string button)
        {
            Find<Button>(button).PerformClick();
        }

        // ответить на текущий вопрос верно или неверно; вернуть его QUESTION_ID
        private int Answer(bool is_right)
        {
            dsTest data = StatMain.TestData.Dataset;
            RadioButton[] radios = Find<Panel>("panelAnswers").Controls.OfType<RadioButton>().ToArray();
            // The first radio's Tag is an answer ID, and that answer row's PARENT_ID gives the
            // question being shown.
            int question_id = (int)data.QUESTION.Select("ANSWER_ID=" + radios[0].Tag + " AND PARENT_ID IS NOT NULL")[0]["PARENT_ID"];
            int right_answer_id = (int)data.QUESTION.Select("QUESTION_ID=" + question_id)[0]["RIGHT_ANSWER_ID"];

            // When is_right is true, this checks the first radio whose Tag equals the right
            // answer; otherwise it checks the first radio whose Tag does not.
            radios.First(rb => ((int)rb.Tag == right_answer_id) == is_right).Checked = true;
            return question_id;
        }

        private GroupBox[] MapItems()
        {
            return Find<Panel>("panelMap").Controls.OfType<GroupBox>().ToArray();
        }

        [Fact]
        public void Exam_FinishedWithConfirmation_IsInStatistic()
        {
            Click("bExam");
            Answer(true);
            Click("bNext");
            Answer(false);
            Click("bFinish");

            Statistic statistic = new Statistic(folder + StatMain.FileStatisticName);
            statistic.Load();
            dsStatistic.tHistRow attempt = (dsStatistic.tHistRow)statistic.Dataset.tHist.Rows.Cast<dsStatistic.tHistRow>().Single();
            Assert.Equal(16, attempt.question_view_mark);
            Assert.True(attempt.question_answer_right_mark > 0);
            Assert.NotEqual("", attempt.exam_time);
            // Finishing the exam enables the bAll filter button.
            Assert.True(Find<Button>("bAll").Enabled);
        }

        [Fact]
        public void Training_WrongAnswer_ColoursItsMapItemAtOnce()
        {
            Click("bTrain");
            int question_id = Answer(false);

            GroupBox item = MapItems().Single(g => ((dsTest.QUESTIONRow)g.Tag).QUESTION_ID == question_id);
            // In training the item is coloured as soon as the radio is checked, without pressing
            // Finish.
            Assert.Equal(Color.OrangeRed, item.BackColor);
        }

        [Fact]
        public void WrongFilter_ShowsOnlyTheWrongQuestions()
        {
            Click("bExam");
            Answer(true);
            Click("bNext");
            int wrong_id = Answer(false);
            Click("bFinish");

            Click("bWrong");

            GroupBox item = MapItems().Single();
            Assert.Equal(wrong_id, ((dsTest.QUESTIONRow)item.Tag).QUESTION_ID);
            // After bWrong the map holds only the wrong question, coloured with the exam's Red
            // rather than training's OrangeRed.
            Assert.Equal(Color.Red, item.BackColor);
        }
    }
}
