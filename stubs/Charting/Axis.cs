// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// An axis of a chart area: its range and grid.
    /// </summary>
    public class Axis
    {
        /// <summary>
        /// Lowest value shown; NaN takes it from the data.
        /// </summary>
        public double Minimum { get; set; } = double.NaN;

        /// <summary>
        /// Highest value shown; NaN takes it from the data.
        /// </summary>
        public double Maximum { get; set; } = double.NaN;

        /// <summary>
        /// The major grid lines.
        /// </summary>
        public Grid MajorGrid { get; } = new Grid();

        internal void GetRange(IEnumerable<double> values, out double min, out double max)
        {
            min = double.IsNaN(Minimum) ? values.DefaultIfEmpty(0).Min() : Minimum;
            max = double.IsNaN(Maximum) ? values.DefaultIfEmpty(0).Max() : Maximum;
            if (max <= min)
            {
                max = min + 1;
            }
        }
    }
}
