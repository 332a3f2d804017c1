/*
 * Holds the state behind a chart. Load takes a query and its QueryResult. The model then exposes
 * fields, chart types, options, title, area and a generated Series, each matching a setter on
 * IChartView such as SetWorkItemFields or DisplayChart.
 */
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    [Author("Jan Nowak")]
    [PluginFamily("ChartModel")]
    public interface IChartModel
    {
        List<string> Fields { get; }

        List<string> ChartTypes { get; }

        ChartOptions ChartOptions { get; }

        string Title { get; }

        string Caption { get; }

        QueryDescriptor Query { get; }

        ChartArea ChartArea { get; }

        /// <summary>
        /// This is the Charting Title object, separate from the string Title above.
        /// </summary>
        System.Windows.Forms.DataVisualization.Charting.Title ChartTitle { get; }

        void Load(QueryDescriptor query, QueryResult queryResult);

        Series GenerateChartData();

        void UpdateChartStyle();

        void SetUpWorkItemFields();

        void SaveConfiguration();
    }
}
