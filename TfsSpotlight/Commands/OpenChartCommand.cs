/*
 * Opens a chart tab for the query in the active tab. The query and its data source are loaded into
 * a new chart model, and that model is given to a new chart presenter, which is initialized before
 * the tab is opened.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.ChartView;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/query/openChart")]
    [Author("Jan Nowak")]
    public class OpenChartCommand:ICommand
    {
        private ITabsService TabsService { get; set; }

        public OpenChartCommand(ITabsService tabsService)
        {
            TabsService = tabsService;
        }

        public void Execute()
        {
            IQueryPresenter queryPresenter = TabsService.GetActiveTab<IQueryPresenter>();
            // Nothing happens when the active tab is not a query presenter or no tab is active.
            if (queryPresenter == null)
            {
                return;
            }
            IChartModel chartModel = ObjectFactory.GetInstance<IChartModel>();
            chartModel.Load(queryPresenter.Query,queryPresenter.DataSource);

            // With(chartModel) supplies the already loaded model when the presenter is built, so
            // the chart shows this query's data.
            IChartPresenter presenter = ObjectFactory.With(chartModel).GetInstance<IChartPresenter>();
            presenter.Initialize();
            TabsService.OpenTab(presenter);
        }
    }
}
