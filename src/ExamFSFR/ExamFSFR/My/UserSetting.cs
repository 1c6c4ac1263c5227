namespace ExamFSFR.My
{
    // настройки пользователя
    public class UserSetting
    {
    }
}
