/*
 * Checks what StatMain.SetInfo leaves in static state: the demo status, its message and the load
 * error flag. The assembly attribute turns off parallel runs for every test class, since they all
 * share StatMain's static fields and the files in workdir. Each test here restores any file it
 * changed in finally.
 */
using System.IO;
using ExamFSFR;
using ExamFSFR.My.Enum;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExamFSFR.Tests
{
    // Запуск: StatMain.SetInfo загружает настройки и данные
    public class StartTests
    {
        [Fact]
        public void SetInfo_LoadsShippedQuestions_AsDemo()
        {
            StatMain.SetInfo();

            Assert.False(StatMain.IsError_LoadData);
            Assert.Equal(8, StatMain.TestData.Dataset.QUESTION.Select("PARENT_ID IS NULL").Length);
            Assert.Equal(StatusTrenajer.Demo, StatMain._system_info._status);
            Assert.Equal("", StatMain._system_info._message);
        }

        [Fact]
        public void SetInfo_LicenceFile_SetsMessage_StaysDemo()
        {
            StatMain.SetInfo();
            string licence = StatMain.workdir + StatMain.FileLicenceName;
            File.WriteAllText(licence, "KEY");
            try
            {
                // Only this second call sees the licence file, so ReadLicence fills _message while
                // _status stays Demo.
                StatMain.SetInfo();

                Assert.NotEqual("", StatMain._system_info._message);
                Assert.Equal(StatusTrenajer.Demo, StatMain._system_info._status);
            }
            finally
            {
                File.Delete(licence);
            }
        }

        [Fact]
        public void SetInfo_UnreadableDataFile_SetsError()
        {
            StatMain.SetInfo();
            string data = StatMain.workdir + StatMain.FileDataName;
            // Moving the data file away makes loading fail. The finally block moves it back for
            // the tests that follow.
            File.Move(data, data + ".bak");
            try
            {
                StatMain.SetInfo();

                Assert.True(StatMain.IsError_LoadData);
                Assert.Contains(StatMain.FileDataName, StatMain._system_info._message);
            }
            finally
            {
                File.Move(data + ".bak", data);
            }
        }
    }
}
