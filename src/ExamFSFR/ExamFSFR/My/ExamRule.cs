/*
 * Takes question_count from the tTest row with test_id 0 and caps a total by it.
 */
using ExamFSFR.Schema;

namespace ExamFSFR.My
{
    // Правило экзамена: сколько вопросов он берёт (question_count теста, 0 - все)
    public class ExamRule
    {
        private int _question_count;

        public ExamRule(dsTest ds)
        {
            dsTest.tTestRow[] rows = (dsTest.tTestRow[])ds.tTest.Select("test_id=0");

            _question_count = rows.Length > 0 ? rows[0].question_count : 0;
        }

        public int GetQuestionCount(int question_total)
        {
            // A missing row, 0 or a count above the total gives the total: with 120 questions, 50
            // gives 50 and 200 gives 120.
            if (_question_count <= 0 || _question_count > question_total)
                return question_total;

            return _question_count;
        }
    }
}
