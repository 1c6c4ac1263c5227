using System.IO;
using ExamFSFR.My.Enum;

namespace ExamFSFR.My
{
    // Состояние тренажёра: статус лицензии и сообщение о ней
    public class SystemInfo
    {
        public string _message = "";
        public bool _is_restart = false;
        public StatusTrenajer _status = StatusTrenajer.Demo;

        public SystemInfo()
        {
            ReadLicence();
        }

        // Ключ из файла лицензии подтверждает только сервер ключей производителя,
        // его здесь нет: тренажёр остаётся демо-версией
        private void ReadLicence()
        {
            _status = StatusTrenajer.Demo;

            if (File.Exists(StatMain.workdir + StatMain.FileLicenceName))
                _message = "Ключ лицензии из файла " + StatMain.FileLicenceName + " не удалось подтвердить. Тренажёр работает как демо-версия.";
            else
                _message = "";
        }

        // освежить сведения о системе
        public void Synchronization(bool is_force)
        {
            ReadLicence();
            _is_restart = false;
        }
    }
}
