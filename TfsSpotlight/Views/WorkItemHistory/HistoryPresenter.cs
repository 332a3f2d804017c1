/*
 * Fills the history view from the history service and turns the selected entry into a standalone
 * work item tab. Initialize and HandleRefresh both replace the view's DataSource with a new
 * GetHistory result, so the view always shows the latest call's entries. HandleOpen reads the
 * view's selection, asks the object factory for an IStandaloneWorkItemPresenter, initializes it
 * with the entry's Id and Server, and hands it to the tabs service.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.WorkItemHistory
{
    /// <summary>
    /// The history side bar: shows the history service's entries and opens the selected one in a tab.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("HistoryPresenter")]
    public class HistoryPresenter : IHistoryPresenter
    {
        private readonly IHistoryService _historyService;
        private readonly IObjectFactory _objectFactory;
        private readonly ITabsService _tabsService;

        public HistoryPresenter(IHistoryView view, IHistoryService historyService, IObjectFactory objectFactory, ITabsService tabsService)
        {
            View = view;
            _historyService = historyService;
            _objectFactory = objectFactory;
            _tabsService = tabsService;
        }

        public IHistoryView View { get; private set; }

        public Control ViewConrol
        {
            get { return View as Control; }
        }

        public void Initialize()
        {
            HandleRefresh();
        }

        public void HandleRefresh()
        {
            View.DataSource = _historyService.GetHistory();
        }

        /// <summary>
        /// Nothing selected, nothing opened.
        /// </summary>
        public void HandleOpen()
        {
            var entry = View.GetSelectedItem();
            if (entry == null)
            {
                return;
            }

            // Each open gets its own presenter from the factory. Initialize runs before OpenTab,
            // so the presenter already knows its item and server when the tab service receives it.
            var presenter = _objectFactory.GetInstance<IStandaloneWorkItemPresenter>();
            presenter.Initialize(entry.Id, entry.Server);
            _tabsService.OpenTab(presenter);
        }
    }
}
