namespace ExamFSFR.My
{
    // трассировка
    public class MyTrace
    {
    }
}
