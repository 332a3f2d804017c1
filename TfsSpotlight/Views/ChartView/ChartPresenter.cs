using System.Drawing;
using System.Drawing.Imaging;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Properties;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    /// <summary>
    /// The chart tab of one query's results; the model comes loaded from the open chart command.
    /// Every change of the options is saved at once, so they come back for the query.
    /// </summary>
    [Pluggable("ChartPresenter")]
    [Author("Jan Nowak")]
    public class ChartPresenter : TabPresenterBase<IChartView>, IChartPresenter
    {
        /// <summary>
        /// The extensions ImageFormatDetector knows; another extension is saved as a bitmap.
        /// </summary>
        private const string IMAGE_FILTER = "PNG image (*.png)|*.png|Bitmap (*.bmp)|*.bmp|JPEG image (*.jpg)|*.jpg|" +
                                            "EMF image (*.emf)|*.emf|GIF image (*.gif)|*.gif|TIFF image (*.tif)|*.tif";

        private IChartModel Model { get; set; }
        private IClipboardService ClipboardService { get; set; }
        private IDialogService DialogService { get; set; }

        public ChartPresenter(IChartView view, IChartModel model, IWorker worker, IMenuService menuService, ILogger logger,
                              IClipboardService clipboardService, IDialogService dialogService)
            : base(view, worker, menuService, logger)
        {
            Model = model;
            ClipboardService = clipboardService;
            DialogService = dialogService;
        }

        public void Initialize()
        {
            View.Presenter = this;
        }

        /// <summary>
        /// The fields go in before the options, so binding the options selects the stored field
        /// instead of the first field overwriting it. No field chosen is the empty entry of the
        /// list (a null value breaks Mono's binding).
        /// </summary>
        public override void HandleLoad()
        {
            if (!Worker.BeginWork()) return;
            try
            {
                Model.ChartOptions.FieldName = Model.ChartOptions.FieldName ?? string.Empty;
                RefreshTabCaption();
                View.ShowProgress();
                View.DisableControlPanel();
                View.SetHeaderTitle(Model.Title);
                View.SetHeaderImage(Resources.Chart);
                View.SetChartArea(Model.ChartArea);
                View.SetChartTypesDataSource(Model.ChartTypes);
                View.SetWorkItemFields(Model.Fields);
                View.SetChartOptionsDataSource(Model.ChartOptions);
                View.SelectChartType(Model.ChartOptions.ChartTypeView);
                UpdateChart();
            }
            finally
            {
                View.HideProgress();
                View.EnableControlPanel();
                Worker.EndWork();
            }
        }

        /// <summary>
        /// With no field chosen the chart stays empty; a chosen field leads the recent fields.
        /// </summary>
        public void UpdateChart()
        {
            View.ClearChart();
            var series = Model.GenerateChartData();
            if (series == null) return;

            View.SetChartTitle(Model.ChartTitle);
            View.DisplayChart(series);
            var recent = Model.ChartOptions.RecentFieldsSelection;
            if (!recent.Contains(Model.ChartOptions.FieldName))
                recent.Insert(0, Model.ChartOptions.FieldName);
            Model.SaveConfiguration();
        }

        public void UpdateChartStyle()
        {
            Model.UpdateChartStyle();
            Model.SaveConfiguration();
        }

        public void HandleCopyChartToClipboard()
        {
            ClipboardService.SetImage(View.GetImage(ImageFormat.Bmp));
        }

        public void HandleSaveChartAsImage()
        {
            DialogService.ConfigureSaveFileDialogBox().Filter(IMAGE_FILTER, 1).RestoreDirectory();
            var fileName = DialogService.GetFileNameForSave();
            if (string.IsNullOrEmpty(fileName)) return;

            var format = new ImageFormatDetector().Detect(fileName);
            using (Image image = View.GetImage(format))
                image.Save(fileName, format);
        }

        #region ITabPresenter

        public override bool IsDirty
        {
            get { return false; }
        }

        public override string GetCaption()
        {
            return Model.Caption;
        }

        public override void HandleSave()
        {
        }

        public override void HandleClose()
        {
        }

        public override bool IsEqualTo(ITabPresenter presenter)
        {
            var other = presenter as ChartPresenter;
            return other != null && Equals(other.Model.Query, Model.Query);
        }

        #endregion
    }
}
