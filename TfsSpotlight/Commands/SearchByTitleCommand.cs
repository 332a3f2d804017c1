/*
 * Reads the search text and project from the Search box's presenter and, when both are given,
 * opens a new query tab that searches that project for the text.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.GoToWorkItem;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Lists the work items of the chosen project whose title contains the Search box's text.
    /// </summary>
    [Pluggable("cmd://application/searchByTitle")]
    [Author("Jan Nowak")]
    public class SearchByTitleCommand : ICommand
    {
        private IGoToWorkItemPresenter GoToWorkItemPresenter { get; set; }
        private ITabsService TabsService { get; set; }

        public SearchByTitleCommand(IGoToWorkItemPresenter goToWorkItemPresenter, ITabsService tabsService)
        {
            GoToWorkItemPresenter = goToWorkItemPresenter;
            TabsService = tabsService;
        }

        public void Execute()
        {
            // The command runs only with some search text and a chosen project; an empty string or
            // a null project opens nothing.
            if (GoToWorkItemPresenter.SearchString.Length == 0 || GoToWorkItemPresenter.SelectedProject == null) return;

            // A new query presenter is taken from the container on each run and initialized with
            // the text and project before its tab opens.
            var presenter = ObjectFactory.GetInstance<IQueryPresenter>();
            presenter.Initialize(GoToWorkItemPresenter.SearchString, GoToWorkItemPresenter.SelectedProject);
            TabsService.OpenTab(presenter as ITabPresenter);
        }
    }
}
