/*
 * A WinForms user control that implements IChartView as a passive view. A presenter pushes chart
 * areas, titles, series, combo-box lists and a ChartOptions object into it, and user changes go
 * back to the presenter. Every public setter checks InvokeRequired and re-enters itself on the UI
 * thread through Invoke, so the presenter may call from a background thread. Each option handler
 * first writes the control's value into the bound ChartOptions and then calls the presenter, so
 * Presenter and the options source must be set before the user interacts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    [PluggableAttribute("ChartView")]
    [AuthorAttribute("Alex Sample")]
    public partial class ChartView : BaseUserControl, IChartView
    {
        #region Constructor

        public ChartView()
        {
            InitializeComponent();
        }

        #endregion

        #region IChartView

        /// <summary>
        /// Each event handler below calls this without a null check.
        /// </summary>
        public IChartPresenter Presenter { get; set; }

        /// <summary>
        /// Adds rather than replaces, so every call appends another area to the chart.
        /// </summary>
        public void SetChartArea(ChartArea chartArea)
        {
            if (chart.InvokeRequired)
                chart.Invoke(new MethodInvoker(delegate { SetChartArea(chartArea); }));
            else
                chart.ChartAreas.Add(chartArea);
        }

        public void SetChartTitle(Title title)
        {
            if (chart.InvokeRequired)
                chart.Invoke(new MethodInvoker(delegate { SetChartTitle(title); }));
            else
            {
                // Clearing first keeps exactly one title on the chart.
                chart.Titles.Clear();
                chart.Titles.Add(title);
            }
        }

        public void SetWorkItemFields(List<string> fields)
        {
            if (kcbFields.InvokeRequired)
                kcbFields.Invoke(new MethodInvoker(delegate { SetWorkItemFields(fields); }));
            else
                kcbFields.DataSource = fields;
        }

        public void SetChartTypesDataSource(List<string> chartTypes)
        {
            if (kcbChartType.InvokeRequired)
                kcbChartType.Invoke(new MethodInvoker(delegate { SetChartTypesDataSource(chartTypes); }));
            else
                kcbChartType.DataSource = chartTypes;
        }

        /// <summary>
        /// This object becomes the one that the field, chart type, 3D and sort-by-count controls
        /// read from and write to through their bindings.
        /// </summary>
        public void SetChartOptionsDataSource(ChartOptions options)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(delegate { SetChartOptionsDataSource(options); }));
            else
                bsChartOptions.DataSource = options;
        }

        public void SetHeaderTitle(string title)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(delegate { SetHeaderTitle(title); }));
            else
                khgHeader.ValuesPrimary.Heading = title;
        }

        public void SetHeaderImage(Image image)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(delegate { SetHeaderImage(image); }));
            else
                khgHeader.ValuesPrimary.Image = image;
        }

        public void DisplayChart(Series series)
        {
            if (chart.InvokeRequired)
                chart.Invoke(new MethodInvoker(delegate { DisplayChart(series); }));
            else
            {
                // Clearing first means the given series replaces whatever was shown before.
                chart.Series.Clear();
                chart.Series.Add(series);
            }
        }

        /// <summary>
        /// Chart areas are left in place; only series and titles are removed.
        /// </summary>
        public void ClearChart()
        {
            if (chart.InvokeRequired)
                chart.Invoke(new MethodInvoker(delegate { ClearChart(); }));
            else
            {
                chart.Series.Clear();
                chart.Titles.Clear();
            }
        }

        public Image GetImage(ImageFormat format)
        {
            // Func<Image> is used instead of MethodInvoker so the rendered image is returned
            // across the thread switch.
            if (chart.InvokeRequired)
                return (Image)chart.Invoke(new Func<Image>(() => GetImage(format)));

            // The stream is left open because an Image created by FromStream needs its stream for
            // as long as the image lives.
            var mStream = new MemoryStream();
            chart.SaveImage(mStream, format);
            // Rewinds so FromStream reads the saved image from its first byte.
            mStream.Position = 0;

            return Image.FromStream(mStream);
        }

        /// <summary>
        /// The field, chart type, 3D, sort, copy and save controls all sit inside this panel, so
        /// disabling it disables all of them.
        /// </summary>
        public void DisableControlPanel()
        {
            if (kryptonPanel1.InvokeRequired)
                kryptonPanel1.Invoke(new MethodInvoker(delegate { DisableControlPanel(); }));
            else
                kryptonPanel1.Enabled = false;
        }

        public void EnableControlPanel()
        {
            if (kryptonPanel1.InvokeRequired)
                kryptonPanel1.Invoke(new MethodInvoker(delegate { EnableControlPanel(); }));
            else
                kryptonPanel1.Enabled = true;
        }

        public void ShowProgress()
        {
            if (pbQueryProgress.InvokeRequired)
                pbQueryProgress.Invoke(new MethodInvoker(delegate { ShowProgress(); }));
            else
                pbQueryProgress.Visible = true;
        }

        public void HideProgress()
        {
            if (pbQueryProgress.InvokeRequired)
                pbQueryProgress.Invoke(new MethodInvoker(delegate { HideProgress(); }));
            else
                pbQueryProgress.Visible = false;
        }

        #endregion

        #region Event Handlers

        private void WorkItemFieldChangedHandler(object sender, EventArgs e)
        {
            // SelectedItem raises no change event of its own, so the binding is written here.
            kcbFields.DataBindings[0].WriteValue();
            // Field and sort-by-count changes trigger a full UpdateChart, whereas chart-type and
            // 3D changes only call UpdateChartStyle.
            Presenter.UpdateChart();
        }

        private void ChartTypeChanhedHandler(object sender, EventArgs e)
        {
            // DataBindings[0] is the only binding this control gets in InitializeComponent;
            // writing it updates ChartOptions.ChartTypeView before UpdateChartStyle runs.
            kcbChartType.DataBindings[0].WriteValue();
            Presenter.UpdateChartStyle();
        }

        private void CopyChartToClipboardHandler(object sender, EventArgs e)
        {
            Presenter.HandleCopyChartToClipboard();
        }

        private void SaveChartAsImageHandler(object sender, EventArgs e)
        {
            Presenter.HandleSaveChartAsImage();
        }

        private void ShowIn3DChangedHandler(object sender, EventArgs e)
        {
            // Pushes the checkbox state into ChartOptions.ShowIn3D before the style is refreshed.
            kcbShow3D.DataBindings[0].WriteValue();
            Presenter.UpdateChartStyle();
        }

        private void SortByValueCheckedHandler(object sender, EventArgs e)
        {
            // Pushes SortByValueCount into ChartOptions before the chart is rebuilt.
            kcbSortByValueCount.DataBindings[0].WriteValue();
            Presenter.UpdateChart();
        }

        #endregion

        /// <summary>
        /// If the item differs from the current selection, SelectedIndexChanged fires, writes the
        /// binding and calls UpdateChartStyle; a value not in the list leaves the selection
        /// unchanged.
        /// </summary>
        public void SelectChartType(string chartType)
        {
            if (kcbChartType.InvokeRequired)
                kcbChartType.Invoke(new MethodInvoker(delegate { SelectChartType(chartType); }));
            else
                kcbChartType.SelectedItem = chartType;
        }
    }
}
