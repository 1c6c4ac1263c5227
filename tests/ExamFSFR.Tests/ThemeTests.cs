/*
 * Opens the Theme form on the test data and checks its grid: four themes in four columns. It also
 * checks TestGlow, which pairs rows by the AblockID value of their bound rows, using the column
 * index that DetermineCountRQ last stored.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExamFSFR.Tests
{
    // Окно тем
    public class ThemeTests
    {
        [Fact]
        public void Theme_ShowsTheTestsThemes_BorderedByBlock()
        {
            StatMain.SetInfo();

            using (Theme form = new Theme(StatMain.TestData.Dataset))
            {
                form.Show();
                DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();

                Assert.Equal(4, rows.Count);
                Assert.Equal(4, grid.Columns.Count);
                Assert.Equal("Ценные бумаги", rows[0].Cells[2].Value);

                // строки 0 и 1 - блок 1, строка 2 - блок 2
                Assert.True(TestGlow.CheckGlowRQ(grid, 0, 1));
                Assert.False(TestGlow.CheckGlowRQ(grid, 1, 2));
            }
        }
    }
}
