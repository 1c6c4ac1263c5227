using System.Data;
using System.Windows.Forms;

namespace ExamFSFR
{
    // Рамки блоков в окне тем
    public static class TestGlow
    {
        private static int _block_column = -1;    // колонка блоков (AblockID)

        // определить колонку блоков
        public static void DetermineCountRQ(DataTable table)
        {
            _block_column = table.Columns.IndexOf("AblockID");
        }

        // связаны ли строки одним блоком
        public static bool CheckGlowRQ(DataGridView grid, int row_a, int row_b)
        {
            DataRowView a = (DataRowView)grid.Rows[row_a].DataBoundItem;
            DataRowView b = (DataRowView)grid.Rows[row_b].DataBoundItem;

            return a != null && b != null && Equals(a[_block_column], b[_block_column]);
        }
    }
}
