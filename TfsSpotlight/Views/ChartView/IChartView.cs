/*
 * Displays a chart and its control panel. It takes a Series, chart area, chart title, header text
 * and image, plus the option, chart type and field lists that fill the panel. Unlike most views
 * here, it holds its presenter in a settable Presenter property instead of an AttachPresenter
 * method, and it does not extend IBaseControl. Progress and the control panel are toggled through
 * show/hide and disable/enable pairs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms.DataVisualization.Charting;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    [PluginFamily("ChartView")]
    [Author("Jan Nowak")]
    public interface IChartView
    {
        IChartPresenter Presenter { get; set; }

        void DisplayChart(Series series);

        void SetHeaderTitle(string title);

        void SetHeaderImage(Image image);

        void SetChartOptionsDataSource(ChartOptions options);

        void SetChartTypesDataSource(List<string> chartTypes);

        Image GetImage(ImageFormat format);

        void SetChartArea(ChartArea chartArea);

        void SetWorkItemFields(List<string> fields);

        void ClearChart();

        void DisableControlPanel();

        void EnableControlPanel();

        void ShowProgress();

        void HideProgress();

        void SetChartTitle(Title title);

        void SelectChartType(string chartType);
    }
}
