/*
 * Builds an empty dsTest and fills it from the XML at file_path; any read error escapes the
 * constructor.
 */
using ExamFSFR.Schema;

namespace ExamFSFR.My
{
    // данные теста из файла данных
    public class TestData5 : TestData
    {
        public dsTest Dataset;

        public TestData5(string file_path)
        {
            Dataset = new dsTest();
            Dataset.ReadXml(file_path);
        }
    }
}
