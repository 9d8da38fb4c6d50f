// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Grid lines of an axis.
    /// </summary>
    public class Grid
    {
        /// <summary>
        /// Colour of the grid lines.
        /// </summary>
        public Color LineColor { get; set; } = Color.Black;
    }
}
