using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// Options of a query's chart, kept per query.
    /// </summary>
    [Serializable]
    [Author("Jan Nowak")]
    public class ChartOptions
    {
        public string FieldName { get; set; }

        public List<string> RecentFieldsSelection { get; set; }

        public SeriesChartType ChartType { get; set; }

        /// <summary>
        /// The chart type by name, as the view's drop-down binds it.
        /// </summary>
        public string ChartTypeView
        {
            get { return ChartType.ToString(); }
            set { ChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), value); }
        }

        public bool ShowIn3D { get; set; }

        public bool SortByValueCount { get; set; }

        public bool AssignAlternatingColors { get; set; }

        public ChartOptions()
        {
            RecentFieldsSelection = new List<string>();
            ChartType = SeriesChartType.Pie;
        }
    }
}
