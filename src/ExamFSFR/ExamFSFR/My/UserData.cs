using System.IO;

namespace ExamFSFR.My
{
    // Данные пользователя: его папка (там statistic.xml)
    public class UserData
    {
        public string _folder;

        public UserData(string folder)
        {
            _folder = folder;

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);

                // новая папка - настройки начинаются заново
                StatMain._system_info._is_restart = true;
            }
        }
    }
}
