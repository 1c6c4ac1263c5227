using ExamFSFR.Schema;

namespace ExamFSFR.My
{
    // Правило экзамена
    public class ExamRule
    {
    }
}
