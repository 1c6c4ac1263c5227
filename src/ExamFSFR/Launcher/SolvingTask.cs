/*
 * Starts the desktop application by loading settings through StatMain.SetInfo, then branching on
 * the message it leaves. With no message it sets the local user-data folder, resynchronizes system
 * info when a restart is flagged and, unless loading failed, runs General, or Wellcome in Demo
 * status. With a message it shows an error and may still run Trial.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExamFSFR;

namespace Launcher
{
    internal static class AppLauncher
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both rendering settings must be applied before any form is created, so they come
            // ahead of SetInfo and every Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // загружам настройки
            StatMain.SetInfo();
            
            if (string.IsNullOrEmpty(StatMain._system_info._message))
            {
                // данные пользователя
                string app_data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                StatMain._user_data = new ExamFSFR.My.UserData(app_data + Path.DirectorySeparatorChar
                    + StatMain.FolderLocalSettingName + Path.DirectorySeparatorChar);

                // когда сбрасываются настройка в новую схему, тогда инфу о системе освежаем
                if (StatMain._system_info._is_restart)
                    StatMain._system_info.Synchronization(true);

                if (!StatMain.IsError_LoadData)
                {
                    if (StatMain._system_info._status != ExamFSFR.My.Enum.StatusTrenajer.Demo)
                        Application.Run(new General());
                    else
                        Application.Run(new Wellcome());
                }
            }
            else
            {
                MessageBox.Show(StatMain._system_info._message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (!StatMain.IsError_LoadData)
                {
                    if ((StatMain._system_info._status == ExamFSFR.My.Enum.StatusTrenajer.Demo)
                        && (StatMain._trial_result != DialogResult.OK))
                        Application.Run(new Trial());
                }
            }
        }
    }
}
