using System.Data;
using System.Windows.Forms;

namespace ExamFSFR
{
    // Рамки блоков в окне тем
    public static class TestGlow
    {
        // определить колонку блоков
        public static void DetermineCountRQ(DataTable table)
        {
        }

        // связаны ли строки одним блоком
        public static bool CheckGlowRQ(DataGridView grid, int row_a, int row_b)
        {
            return false;
        }
    }
}
