/*
 * Keeps the list of open tab presenters and mirrors it on the tab strip. Opening adds a tab item
 * bound to the presenter's control, or just selects the existing one when a presenter reports
 * itself equal. Closing removes the item, then runs the presenter's deactivation and close
 * handlers. The service also tracks the active presenter, deactivating the previous one when a new
 * selection is reported, and runs the tab load command after each new tab.
 */
namespace Lorlatra.TfsSpotlight.Core.Services
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using TfsSpotlight.Controls;

    using TfsSpotlight.Core.Interfaces;

    using TfsSpotlight.Data;

    using TfsSpotlight.Interfaces;

    using Lorlatra.Common;

    [Pluggable("TabsService")]
    [Author("Jane Doe")]
    public class TabsService : ITabsService
    {
        /// <summary>
        /// Set by HandleSelectedTabHanged and read by GetActiveTab.
        /// </summary>
        private ITabPresenter _activeTabPresenter;

        private readonly List<ITabPresenter> _tabs;
            
        public ITabStrip TabStrip { get; private set; }

        private ICommandRunner CommandRunner { get; set; }

        public TabsService(ITabStrip tabStrip, ICommandRunner commandRunner)
        {
            TabStrip = tabStrip;
            CommandRunner = commandRunner;

            _tabs = new List<ITabPresenter>();
        }

        #region Private

        private bool ContainsTab(ITabPresenter presenter)
        {
            // Matching uses IsEqualTo rather than reference identity, so a fresh presenter for the
            // same content finds the tab that is already open.
            var exist = _tabs.Exists((tabPresenter) => tabPresenter.IsEqualTo(presenter));

            return exist;
        }

        private ITabStripItem FindTab(ITabPresenter presenter)
        {
            var tabPresenter = _tabs.Find((tab) => tab.IsEqualTo(presenter));
            
            return tabPresenter != null ? tabPresenter.Tab : null;
        }
        
        private void ActivateTab(ITabPresenter presenter)
        {
            if (!ContainsTab(presenter))
            {
                return;
            }

            var tabToActivate = FindTab(presenter);
            
            TabStrip.SelectTab(tabToActivate);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// wywo³ywany z presentera kiedy siê zamyka
        /// </summary>
        public void HandleTabRemoved(ITabPresenter presenter)
        {
            if (!ContainsTab(presenter))
            {
                return;
            }

            // Deactivation runs before close, whether or not this was the active tab.
            presenter.HandleDeactivation();

            presenter.HandleClose();

            _tabs.Remove(presenter);
        }

        public void HandleSelectedTabHanged(ITabPresenter presenter)
        {
            // There is no previous presenter on the first selection. If the same presenter is
            // reported again, it is deactivated and then reactivated.
            if (_activeTabPresenter != null)
            {
                _activeTabPresenter.HandleDeactivation();
            }

            presenter.HandleActivation();

            _activeTabPresenter = presenter;
        }

        #endregion

        #region ITabsService Members

        public int TabsCount
        {
            get
            {
                return _tabs.Count;
            }
        }

        public bool IsAnyOfTabsWorking
        {
            get
            {
                var isWorking = false;

                // Every presenter is checked, with no early exit; the result is false when there
                // are no tabs.
                foreach (var presenter in _tabs)
                {
                    isWorking |= presenter.IsWorking;
                }

                return isWorking;
            }
        }

        public void OpenTab(ITabPresenter presenter)
        {
            if(presenter == null)
            {
                return;
            }

            // An equal presenter that is already open is selected instead of opening a second tab.
            if (ContainsTab(presenter))
            {
                ActivateTab(presenter);

                return;
            }
            
            var tab = new TabStripItem();

            // The tab and the presenter point to each other, so FindTab and CloseAllTabs can reach
            // the strip item from the presenter.
            tab.View = presenter.Control;
            tab.Presenter = presenter;

            presenter.Tab = tab;

            _tabs.Add(presenter);
            TabStrip.AddTabAndActivate(tab);

            // Runs only for a newly added tab, never when an existing tab is just reselected.
            CommandRunner.Run("cmd://application/tab/load");
        }

        public void CloseTab(ITabPresenter presenter)
        {
            if (!ContainsTab(presenter))
            {
                return;
            }

            var tab = FindTab(presenter);

            // The strip item goes first; HandleTabRemoved then deactivates and closes the
            // presenter and drops it from the list.
            TabStrip.RemoveTab(tab);

            HandleTabRemoved(presenter);
        }

        public void CloseAllTabsAssociatedWithServer(ServerDescriptor serverDescriptor)
        {
            // Iterates a copy, because CloseTab removes presenters from _tabs during the loop.
            // Each matching presenter is waited on before its tab is closed.
            foreach (var presenter in _tabs.ToArray())
            {
                if (presenter.BelongsToServer(serverDescriptor))
                {
                    presenter.WaitTillTheEndOfTheWork();

                    CloseTab(presenter);
                }
            }
        }

        public T GetActiveTab<T>()
        {
            if (_activeTabPresenter == null)
            {
                return default(T);
            }

            // When the active presenter is not a T, default(T) is returned instead of an exception
            // thrown; for example, null when T is an interface.
            if (!typeof(T).IsAssignableFrom(_activeTabPresenter.GetType()))
            {
                return default(T);
            }

            return (T)_activeTabPresenter;
        }

        public void CloseAllTabs()
        {
            // A copy, because HandleTabRemoved removes from _tabs. Unlike CloseTab, the presenter
            // is closed before its item leaves the strip, and the item is taken from
            // presenter.Tab.
            foreach (var presenter in new List<ITabPresenter>(_tabs))
            {
                HandleTabRemoved(presenter);
                TabStrip.RemoveTab(presenter.Tab);
            }
        }

        #endregion
    }
}
