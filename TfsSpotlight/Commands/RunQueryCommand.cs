/*
 * Opens the query that is selected in the servers pane in a new tab.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/query/run")]
    [Author("Sample Author")]
    public class RunQueryCommand : ICommand
    {
        private ITabsService TabsService { get; set; }
        private IServersPresenter ServersPresenter { get; set; }

        public RunQueryCommand(ITabsService tabsService, IServersPresenter serversPresenter)
        {
            TabsService = tabsService;
            ServersPresenter = serversPresenter;
        }

        public void Execute()
        {
            // With no selected query there is nothing to run, so the command returns without
            // opening a tab.
            QueryDescriptor query = ServersPresenter.GetSelectedQuery();
            
            if (query == null)
                return;

            // The presenter comes from the StructureMap container and is initialized with the
            // query before OpenTab, so the tab gets a presenter that already knows its query.
            IQueryPresenter presenter = ObjectFactory.GetInstance<IQueryPresenter>();

            presenter.Initialize(query);
            TabsService.OpenTab(presenter as ITabPresenter);
        }
    }
}
