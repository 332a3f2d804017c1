using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    /// <summary>
    /// Passes the tab strip's user events to the tabs service and refreshes the commands' enabled
    /// state after each.
    /// </summary>
    [Pluggable("TabStripPresenter")]
    public class TabStripPresenter : ITabStripPresenter
    {
        #region Fields

        private readonly ITabStrip _tabStrip;
        private readonly ITabsService _tabsService;
        private readonly IMenuService _menuService;

        #endregion Fields

        #region Constructors

        public TabStripPresenter(ITabStrip tabStrip, ITabsService tabsService, IMenuService menuService)
        {
            _tabStrip = tabStrip;
            _tabsService = tabsService;
            _menuService = menuService;
        }

        #endregion Constructors

        #region Implementation of ITabStripPresenter

        public void Initialize()
        {
            _tabStrip.AttachPresenter(this);
        }

        /// <summary>
        /// The presenter's HandleClose asks about unsaved edits.
        /// </summary>
        public void HandleTabClosing(ITabStripItem tab)
        {
            if (tab == null || tab.Presenter == null)
            {
                return;
            }

            _tabsService.HandleTabRemoved(tab.Presenter);
            _menuService.InvalidateCommands();
        }

        public void HandleSelectedTabChanged(ITabStripItem tab)
        {
            if (tab == null || tab.Presenter == null)
            {
                return;
            }

            _tabsService.HandleSelectedTabHanged(tab.Presenter);
            _menuService.InvalidateCommands();
        }

        /// <summary>
        /// Selects the neighbour in that direction; nothing past either end.
        /// </summary>
        public void HandleTabScrolled(int direction)
        {
            var index = _tabStrip.SelectedTabIndex + direction;

            if (index >= 0 && index < _tabStrip.Count)
            {
                _tabStrip.SelectTab(index);
            }
        }

        #endregion Implementation of ITabStripPresenter
    }
}
