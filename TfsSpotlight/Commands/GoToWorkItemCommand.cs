/*
 * Reads an id and a server from the Search box's presenter and, when both are set, opens a new
 * standalone work item tab for that id on that server.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.GoToWorkItem;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Opens the work item whose id is in the Search box, on the server chosen there.
    /// </summary>
    [Pluggable("cmd://application/goToWorkItem")]
    [Author("Jan Nowak")]
    public class GoToWorkItemCommand : ICommand
    {
        private IGoToWorkItemPresenter GoToWorkItemPresenter { get; set; }
        private ITabsService TabsService { get; set; }

        public GoToWorkItemCommand(IGoToWorkItemPresenter goToWorkItemPresenter, ITabsService tabsService)
        {
            GoToWorkItemPresenter = goToWorkItemPresenter;
            TabsService = tabsService;
        }

        public void Execute()
        {
            // An id of zero or below, or no chosen server, ends the command without a tab or a
            // message.
            if (GoToWorkItemPresenter.WorkItemId <= 0 || GoToWorkItemPresenter.SelectedServer == null) return;

            // A new presenter is taken from the container on each run and initialized before
            // OpenTab, so the tab opens with its id and server already set.
            var presenter = ObjectFactory.GetInstance<IStandaloneWorkItemPresenter>();
            presenter.Initialize(GoToWorkItemPresenter.WorkItemId, GoToWorkItemPresenter.SelectedServer);
            TabsService.OpenTab(presenter);
        }
    }
}
