// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The series of a chart.
    /// </summary>
    public class SeriesCollection : Collection<Series>
    {
        /// <summary>
        /// Adds an empty series with the given name and returns it.
        /// </summary>
        public Series Add(string name)
        {
            var series = new Series(name);
            Add(series);
            return series;
        }
    }
}
