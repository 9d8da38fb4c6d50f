/*
 * Shows a ResultForm for two types and reads back its table.
 */
using System.Windows.Forms;
using Xunit;

namespace HardOrEasy.Tests
{
    public class ResultFormTests
    {
        [Fact]
        public void TableHoldsTotalsAndSum()
        {
            double[][] ps = { new[] { 0.1, 0.2, 0.3 }, new[] { 0, 0.25, 0.15 } };
            int[][] ds = { new[] { 1, 2, 3 }, new[] { 0, 4, 1 } };
            using (var form = new ResultForm(ps, ds, new[] { 0.6, 0.4 }, new[] { 6, 5 }, new[] { "A", "B" }))
            {
                form.Show();
                // Lets the shown form handle its pending messages before the grid is read.
                Application.DoEvents();
                var grid = (DataGridView)form.Controls.Find("dataGridView", true)[0];
                Assert.Equal(3, grid.Rows.Count);
                // One row per type plus a sum row, probabilities with three decimals: 0.6 + 0.4 =
                // 1.000 and 6 + 5 = 11.
                string[][] expected = { new[] { "A", "0.600", "6" }, new[] { "B", "0.400", "5" }, new[] { "Сумма", "1.000", "11" } };
                for (int r = 0; r < 3; r++)
                {
                    Assert.Equal(expected[r], new[] { (string)grid.Rows[r].HeaderCell.Value, (string)grid.Rows[r].Cells[0].Value, grid.Rows[r].Cells[1].Value.ToString() });
                }
            }
        }
    }
}
