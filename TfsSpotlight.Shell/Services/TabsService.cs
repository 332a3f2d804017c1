/*
 * Keeps the list of open tab presenters alongside the shell's tab strip, and tracks which one is
 * active. Presenters are matched by IsEqualTo, so opening a presenter equal to an open one selects
 * the existing tab instead of adding another. Opening adds the tab, activates it and queues the
 * presenter's load on the thread pool. Closing waits for the presenter's work, removes the tab
 * from the strip, then runs the same cleanup used when the strip itself removes a tab. A selection
 * change deactivates the previous presenter before activating the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [Pluggable("TabsService")]
    public class TabsService : ITabsService
    {
        #region Private Fields

        /// <summary>
        /// The presenter last passed to HandleSelectedTabHanged, or null when none is selected or
        /// the active one was removed; it is compared by reference.
        /// </summary>
        private ITabPresenter _activeTabPresenter;

        #endregion

        #region Private Properties

        private ITabStrip TabStrip { get; set; }
        private IAsyncService AsyncService { get; set; }

        #endregion

        #region Public Properties

        public List<ITabPresenter> Tabs { get; private set; }

        #endregion

        #region Constructors

        public TabsService(ITabStrip tabStrip, IAsyncService asyncService)
        {
            TabStrip = tabStrip;
            Tabs = new List<ITabPresenter>();
            AsyncService = asyncService;
        }

        #endregion

        #region Private Methods

        private bool ContainsTab(ITabPresenter presenter)
        {
            return Tabs.Exists(tabPresenter => tabPresenter.IsEqualTo(presenter));
        }

        /// <summary>
        /// Returns the strip item of the first listed presenter equal to the argument, not the
        /// argument's own Tab, or null when none matches.
        /// </summary>
        private ITabStripItem FindTab(ITabPresenter presenter)
        {
            var result = Tabs.Find(tabPresenter => tabPresenter.IsEqualTo(presenter));

            if (result != null)
            {
                return result.Tab;
            }

            return null;
        }

        /// <summary>
        /// Does nothing for a presenter that is not listed.
        /// </summary>
        private void ActivateTab(ITabPresenter presenter)
        {
            if (!ContainsTab(presenter))
            {
                return;
            }

            var tabStripItem = FindTab(presenter);
            TabStrip.SelectTab(tabStripItem);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Cleans up after a tab has left the strip: it deactivates the presenter if it is active,
        /// closes it, drops it from the list and clears the active reference. Presenters that are
        /// not listed are ignored.
        /// </summary>
        public void HandleTabRemoved(ITabPresenter presenter)
        {
            if (!ContainsTab(presenter))
            {
                return;
            }

            // A tab closed after another one became active was deactivated then; deactivating it
            // again would disable the commands the active tab shares with it.
            if (_activeTabPresenter == presenter) presenter.HandleDeactivation();
            presenter.HandleClose();

            Tabs.Remove(presenter);

            if (_activeTabPresenter == presenter) _activeTabPresenter = null;
        }

        /// <summary>
        /// The previous presenter is deactivated before the new one is activated, so selecting the
        /// already active presenter deactivates and then reactivates it.
        /// </summary>
        public void HandleSelectedTabHanged(ITabPresenter presenter)
        {
            if (_activeTabPresenter != null)
            {
                _activeTabPresenter.HandleDeactivation();
            }

            presenter.HandleActivation();
            _activeTabPresenter = presenter;
        }        

        public int TabsCount
        {
            get { return Tabs.Count; }
        }

        /// <summary>
        /// True when at least one presenter reports IsWorking, and false with no tabs; every
        /// presenter's flag is read.
        /// </summary>
        public bool IsAnyOfTabsWorking
        {
            get
            {
                var result = false;

                foreach (var presenter in Tabs)
                {
                    result |= presenter.IsWorking;
                }

                return result;
            }
        }
        
        public void OpenTab(ITabPresenter presenter)
        {
            if (presenter == null)
            {
                return;
            }

            if (ContainsTab(presenter))
            {
                ActivateTab(presenter);
                return;
            }

            // presenter.Tab is set before the presenter is listed, because FindTab and
            // CloseAllTabs read the strip item from there.
            var tabStripItem = new TabStripItem { View = presenter.Control, Presenter = presenter };

            presenter.Tab = tabStripItem;

            Tabs.Add(presenter);
            TabStrip.AddTabAndActivate(tabStripItem);

            // Loading runs on a pool thread after the tab is already shown, so OpenTab returns
            // without waiting for it.
            AsyncService.QueueInPool(presenter.HandleLoad);
        }

        public void CloseTab(ITabPresenter presenter)
        {
            if (!ContainsTab(presenter))
            {
                return;
            }

            // Blocks the calling thread until the presenter's work ends, before anything is
            // removed.
            presenter.WaitTillTheEndOfTheWork();

            var tabStripItem = FindTab(presenter);

            TabStrip.RemoveTab(tabStripItem);

            HandleTabRemoved(presenter);
        }

        /// <summary>
        /// Returns default(T) when nothing is active or the active presenter's runtime type cannot
        /// be assigned to T; for example, asking for one presenter class while another is active
        /// gives null.
        /// </summary>
        public T GetActiveTab<T>()
        {
            if (_activeTabPresenter == null)
            {
                return default(T);
            }

            if(!typeof(T).IsAssignableFrom(_activeTabPresenter.GetType()))
            {
                return default(T);
            }            
            
            return (T) _activeTabPresenter;
        }

        public void CloseAllTabs()
        {
            // Iterates a copy because HandleTabRemoved removes from Tabs, and changing a List
            // while enumerating it throws. Unlike CloseTab, this does not wait for running work,
            // and it removes the strip item after the cleanup.
            foreach (var presenter in new List<ITabPresenter>(Tabs))
            {
                HandleTabRemoved(presenter);
                TabStrip.RemoveTab(presenter.Tab);
            }
        }

        /// <summary>
        /// Returns a new list, so opening or closing tabs later does not change it.
        /// </summary>
        public List<ITabPresenter> GetTabs(Func<ITabPresenter, bool> filter)
        {
            return Tabs.Where(tabPresenter => filter(tabPresenter)).ToList();
        }

        #endregion
    }
}
