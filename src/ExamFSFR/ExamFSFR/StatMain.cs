/*
 * Holds program-wide constants and shared mutable state, and SetInfo fills that state at startup.
 * It finds the folder of the running assembly, creates the system info object, measures screen DPI
 * against the 96-dpi form layout, and loads the test data, recording a failure instead of
 * throwing. The size helpers scale pixel values by the stored coefficients, so CorrectSize2 only
 * gives useful results after SetInfo has run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;
using ExamFSFR.BL;
using ExamFSFR.My;
using ExamFSFR.My.Enum;
namespace ExamFSFR
{
    public static class StatMain
    {
        public const string ProgramVertion = "4.2";
        public const string DataVersion = "Январь 2014";
        public const bool IsDataVersionFromFile = true;
        public const string FileDataName = "data.dat";
        public const string FileQuestionName = "data.txt";
        public const string FileQuestionTableName = "data_table.txt";
        public const string FolderQuestionImage = "data_image";
        public const string FileStatisticName = "statistic.xml";
        public const string FileUserDataName = "user_data.xml";
        public const string FileHelpName = "ТренажёрФСФР.chm";
        public const string FileLicenceName = "RegFileName";
        public const string FileActivateName = "activate.log";
        public const string FileTraceName = "trace.log";

        public const int KEY_PROCESSOR_LENGTH = 11;

        /// <summary>
        /// Exam length in seconds: 120 * 60 = 7200.
        /// </summary>
        public const int exam_time = 120 * 60; // 120 минут
        public const int WM_USER = 0x400;
        public const int SW_NORMAL = 1;
        public const int SW_MINIMIZE = 6;
        public const string SITE = "http://exam-trainer.example";
        public static SystemInfo _system_info = null;

        public static int[] ARR_REMARK_POSITION = null;
        public static double COEF_CORRECT_SIZE = 1d;  // коэффициент для изменения положения и размеров элементов
        public static double COEF_CORRECT_SIZE2;
        public static bool IsLicence = false;
        public static string strCode = "";
        public static string strKey = "";
        public static string _font_name = "System";
        public static string _font_name_note = "System";
        public static string _font_name_note2 = "System";
        public static bool IsError_LoadData = false;
        public static string TestVersion;
        public static bool IsTrace = false;
        public static string FolderLocalSettingName;
        public static eRemarkType RemarkType = eRemarkType.Popup;
        public static UserSetting _user_setting;
        public static UserData _user_data;
        public static MyTrace _trace = null;
        public static string workdir;
        public static TestData5 TestData;

        public const bool IsScrollBar = false;
        public const string strFixedKey = "";

        public static void SetInfo()
        {
            // CodeBase is a URI, so it goes through Uri.LocalPath to become a file path; the
            // trailing separator lets later code append file names such as data.dat directly.
            workdir = Path.GetDirectoryName(new Uri(typeof(StatMain).Assembly.CodeBase).LocalPath) + Path.DirectorySeparatorChar;
            FolderLocalSettingName = "ExamFSFR";
            // Must exist before the data load, because the catch block writes its error message
            // into it.
            _system_info = new SystemInfo();

            // формы размечены под 96 точек на дюйм
            using (Control control = new Control())
            using (System.Drawing.Graphics graphics = control.CreateGraphics())
                COEF_CORRECT_SIZE2 = graphics.DpiX / 96d;

            // данные теста
            try
            {
                TestData = new TestData5(workdir + FileDataName);
                IsError_LoadData = false;
            }
            catch (Exception)
            {
                // On any load failure TestData is left null and IsError_LoadData is set, so
                // callers must check the flag rather than expect an exception.
                TestData = null;
                IsError_LoadData = true;
                _system_info._message = "Не удалось прочитать файл данных " + workdir + FileDataName;
            }
        }

        public static int CorrectSize(int size)
        {
            // COEF_CORRECT_SIZE starts at 1, so sizes pass through unchanged unless other code
            // changes it.
            return (int)Math.Round(size * COEF_CORRECT_SIZE);
        }

        public static int CorrectSize2(int size)
        {
            // Before SetInfo runs the coefficient is 0, so every result is 0. At 120 dpi it is
            // 1.25, so 100 becomes 125. Math.Round rounds halves to even, so 10 becomes 12.5 and
            // then 12.
            return (int)Math.Round(size * COEF_CORRECT_SIZE2);
        }

        public static DialogResult _trial_result = DialogResult.Abort;
    }


}
