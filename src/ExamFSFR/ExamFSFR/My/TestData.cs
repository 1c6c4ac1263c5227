namespace ExamFSFR.My
{
    // данные теста
    public class TestData
    {
    }
}
