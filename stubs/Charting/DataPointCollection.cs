// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The points of a series.
    /// </summary>
    public class DataPointCollection : Collection<PointF>
    {
        /// <summary>
        /// Adds a point.
        /// </summary>
        public void AddXY(double x, double y)
        {
            Add(new PointF((float)x, (float)y));
        }
    }
}
