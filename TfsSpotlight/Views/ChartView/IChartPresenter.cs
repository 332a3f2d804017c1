/*
 * A tab presenter for charts, with handlers for copying and saving the chart. IChartView's
 * GetImage is the one view member that returns an Image.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    [Author("Jan Nowak")]
    [PluginFamily("ChartPresenter")]
    public interface IChartPresenter : ITabPresenter
    {
        void Initialize();

        void HandleCopyChartToClipboard();

        void HandleSaveChartAsImage();

        void UpdateChart();

        void UpdateChartStyle();
    }
}
