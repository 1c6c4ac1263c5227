/*
 * Exercises Statistic on its own XML file in the temp folder, and the fStatistic window bound to
 * it. The file is created by Load in the constructor and deleted in Dispose. Attempts go in
 * through AddExam and AddTrain. Counts per kind and period are then read from v_Statistic, which
 * fStatistic_LoadData, GetSubStatisticForOneDay or the window fills. Count picks the v_Statistic
 * row by stat_type, using the enum's int value in the filter.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExamFSFR.My;
using ExamFSFR.Schema;
using Xunit;

namespace ExamFSFR.Tests
{
    // Статистика: Statistic и окно fStatistic
    public class StatisticTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Statistic statistic;
        private readonly dsTest data;

        public StatisticTests()
        {
            StatMain.SetInfo();
            data = StatMain.TestData.Dataset;
            statistic = new Statistic(file);
            statistic.Load();
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        private void AddExam(DateTime date)
        {
            // All exams share the same values, so tests differ only in date.
            statistic.AddExam(date, 15, 9, 60d, "", "00:10:00", 300, data);
        }

        private int Count(StatisticType type, string column)
        {
            return (int)statistic.Dataset.v_Statistic.Select("stat_type=" + (int)type)[0][column];
        }

        [Fact]
        public void Window_ShowsAttemptsPerKind()
        {
            // The training attempt comes first because AddTrain drops earlier attempts of its
            // test, as AddTrain_DropsEarlierAttemptsOfItsTest shows.
            statistic.AddTrain(DateTime.Now, 15, 12, 80d, "", data);
            AddExam(DateTime.Now);
            AddExam(DateTime.Now);

            using (fStatistic form = new fStatistic(statistic, StatisticType.Exam_and_Train))
            {
                form.Show();
                Assert.Equal(2, Count(StatisticType.Exam, "today"));
                Assert.Equal(1, Count(StatisticType.Train, "today"));
                Assert.Equal(3, Count(StatisticType.Exam_and_Train, "year"));

                DataGridView grid = (DataGridView)form.Controls.Find("dataGridView1", true)[0];
                var shown = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
                // In Exam_and_Train mode the grid shows one row, whose today count is 3: two exams
                // plus one training.
                Assert.Single(shown);
                Assert.Equal(3, shown[0].Cells["today"].Value);

                // другой вид, затем "Все"
                BindingNavigator navigator = (BindingNavigator)form.Controls.Find("dtSorceBindingNavigator", true)[0];
                ((ToolStripComboBox)navigator.Items["cmbMode"]).SelectedIndex = (int)StatisticType.Train;
                // Selecting the combo index equal to Train's int value switches the grid to the
                // training row. This relies on the combo items being in enum order.
                Assert.Equal(1, grid.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow).Cells["today"].Value);
                Assert.Equal("Сохранить данные", navigator.Items["dtSourceBindingNavigatorSaveItem"].Text);
                // Refresh keeps the chosen mode, so the grid still shows the training count of 1.
                navigator.Items["btnRefresh"].PerformClick();
                shown = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
                Assert.Single(shown);
                Assert.Equal(1, shown[0].Cells["today"].Value);
            }
        }

        [Fact]
        public void Periods_CountYesterdayInLastDay()
        {
            AddExam(DateTime.Now.AddDays(-1));
            AddExam(DateTime.Now.AddYears(-1));

            // Yesterday's exam goes to last_day, not to today. The year-old exam does not raise
            // last_day above 1, and Train gets none.
            statistic.fStatistic_LoadData("GET_STATISTIC", 0);

            Assert.Equal(0, Count(StatisticType.Exam, "today"));
            Assert.Equal(1, Count(StatisticType.Exam, "last_day"));
            Assert.Equal(0, Count(StatisticType.Train, "last_day"));
        }

        [Fact]
        public void OneDay_CountsOnlyThatDaysAttemptsOfTheKind()
        {
            AddExam(DateTime.Now.AddDays(-2));
            AddExam(DateTime.Now);
            StatisticType stat_type = StatisticType.Train;
            int stat_id = 5;

            // The ref arguments come back as Exam and 0. One v_Statistic row is left, counting
            // today's exam but not the one from two days ago.
            statistic.GetSubStatisticForOneDay(StatisticType.Exam, DateTime.Today, "Сегодня", ref stat_type, ref stat_id);

            Assert.Equal(StatisticType.Exam, stat_type);
            Assert.Equal(0, stat_id);
            Assert.Equal(1, Count(StatisticType.Exam, "today"));
            Assert.Single(statistic.Dataset.v_Statistic.Select());
        }

        [Fact]
        public void Load_OfMissingFile_CreatesIt_AndAddExamWritesIt()
        {
            // The constructor's Load has already created the missing file.
            Assert.True(File.Exists(file));

            AddExam(DateTime.Now);

            Statistic again = new Statistic(file);
            again.Load();
            Assert.Single(again.Dataset.tHist.Select());
            Assert.Equal("00:10:00", ((dsStatistic.tHistRow)again.Dataset.tHist.Rows[0]).exam_time);
            // AddExam writes both tHist and tStat to the file, and a new Statistic reads back the
            // time string and the remaining 300.
            Assert.Equal("00:10:00", ((dsStatistic.tStatRow)again.Dataset.tStat.Rows[0]).exam_time);
            Assert.Equal(300, ((dsStatistic.tStatRow)again.Dataset.tStat.Rows[0]).exam_time_remain);
        }

        [Fact]
        public void Load_OfAPartlyWrittenFile_KeepsIt()
        {
            AddExam(DateTime.Now);
            // Cuts the saved XML down to its first 200 characters, which makes it unreadable.
            string part = File.ReadAllText(file).Substring(0, 200);
            File.WriteAllText(file, part);

            // сообщение об ошибке чтения закрываем
            using (Timer close = new Timer { Interval = 50 })
            {
                close.Tick += (sender, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
                close.Start();
                new Statistic(file).Load();
            }

            // Load must leave the damaged file as it was rather than rewrite it.
            Assert.Equal(part, File.ReadAllText(file));
        }

        [Fact]
        public void AddTrain_DropsEarlierAttemptsOfItsTest()
        {
            AddExam(DateTime.Now);
            AddExam(DateTime.Now);

            statistic.AddTrain(DateTime.Now, 15, 12, 80d, "", data);

            Assert.Single(statistic.Dataset.tHist.Select());
            // The remaining row is the training one, whose exam_time is empty.
            Assert.Equal("", ((dsStatistic.tHistRow)statistic.Dataset.tHist.Rows[0]).exam_time);
        }

        [Fact]
        public void Deletes_EmptyStatisticAndHistory_AndSave()
        {
            AddExam(DateTime.Now);
            statistic.DeleteStatistic(0);
            Assert.Empty(statistic.Dataset.tStat.Select());
            Assert.Empty(statistic.Dataset.tHist.Select());

            AddExam(DateTime.Now);
            statistic.fStatistic_LoadData("GET_STATISTIC", 0);
            // ClearStatisticPage empties v_Statistic. The reload below shows that tHist and tStat
            // were also emptied and saved.
            statistic.ClearStatisticPage();
            Assert.Empty(statistic.Dataset.v_Statistic.Select());

            Statistic again = new Statistic(file);
            again.Load();
            Assert.Empty(again.Dataset.tHist.Select());
            Assert.Empty(again.Dataset.tStat.Select());
        }

        [Fact]
        public void GetMaxDate_IsTheLatestAttempt()
        {
            // With no attempts, GetMaxDate returns 1 January 1900.
            Assert.Equal(new DateTime(1900, 1, 1), statistic.GetMaxDate());

            DateTime date = new DateTime(2026, 3, 4, 10, 0, 0);
            AddExam(date);

            Assert.Equal(date, statistic.GetMaxDate());
        }
    }
}
