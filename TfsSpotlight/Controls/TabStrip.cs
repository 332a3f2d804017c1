/*
 * Adapts an FATabStrip control to ITabStrip. Selection-change, closing, wheel and click events
 * from the control are passed on to the attached presenter. Add, remove and select calls are
 * marshalled onto the control's thread before they touch it. Only ITabStripItem items are reported
 * to the presenter, and only FATabStripItem items are added, removed or selected. Closing and
 * selection events that arrive before AttachPresenter are ignored.
 */
namespace Lorlatra.TfsSpotlight.Controls
{
    using System;
    using System.Windows.Forms;

    using FarsiLibrary.Win;

    using Lorlatra.Common;

    using Lorlatra.TfsSpotlight.Shell.Proxies;

    using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

    /// <summary>
    /// kontroler obs³uguj¹y TabStrip wystêpuj¹cy w aplikacji
    /// </summary>
    [Author("Jane Doe")]
    public class TabStrip : ITabStrip
    {
        /// <summary>
        /// Null until AttachPresenter is called, which is the only place it is set.
        /// </summary>
        private ITabStripPresenter _presenter;

        private readonly FATabStrip _tabStrip;

        public TabStrip(FATabStrip tabStrip)
        {
            _tabStrip = tabStrip;
            _tabStrip.TabStripItemSelectionChanged += OnTabStripItemChanged;
            _tabStrip.TabStripItemClosing += OnTabStripItemClosing;

            _tabStrip.MouseWheel += HandleTabStripScrolled;
            _tabStrip.MouseClick += HandleTabStripClicked;
        }

        private void HandleTabStripClicked(object sender, MouseEventArgs e)
        {
            // A click on a tab item focuses the strip; a click elsewhere on the control leaves
            // focus where it was.
            if(_tabStrip.HitTest(e.Location) == HitTestResult.TabItem)
            {
                _tabStrip.Focus();
            }
        }

        public int SelectedTabIndex
        {
            get { return _tabStrip.Items.IndexOf(_tabStrip.SelectedItem); }
        }

        public int Count
        {
            get
            {
                return _tabStrip.Items.Count;
            }
        }

        private void HandleTabStripScrolled(object sender, MouseEventArgs e)
        {
            if (_tabStrip.HitTest(e.Location) == HitTestResult.TabItem)
            {
                if(e.Delta != 0)
                {
                    // A single tab has nothing to scroll to, so the presenter is not called.
                    if (_tabStrip.Items.Count > 1)
                    {
                        // The sign is flipped and the magnitude dropped, so Delta 120 passes -1,
                        // and Delta -240 passes +1. Each wheel event moves at most one step.
                        _presenter.HandleTabScrolled(Math.Sign(e.Delta)*-1);
                    }
                }
            }
        }

        #region ITabStrip Members

        public void AttachPresenter(ITabStripPresenter presenter)
        {
            _presenter = presenter;
        }

        #endregion

        #region TabStrip Event Handlers

        private void OnTabStripItemClosing(TabStripItemClosingEventArgs e)
        {
            if (_presenter != null)
            {
                // A closing item that is not an ITabStripItem is not reported.
                if (e.Item is ITabStripItem)
                {
                    _presenter.HandleTabClosing(e.Item as ITabStripItem);
                }
            }
        }

        private void OnTabStripItemChanged(TabStripItemChangedEventArgs e)
        {
            // Only SelectionChanged is passed on; every other change type is ignored.
            if (e.ChangeType == FATabStripItemChangeTypes.SelectionChanged &&
                _presenter != null)
            {
                if (e.Item is ITabStripItem)
                {
                    _presenter.HandleSelectedTabChanged(e.Item as ITabStripItem);
                }
            }
        }

        #endregion

        #region ITabStrip Members

        public void AddTabAndActivate(ITabStripItem tab)
        {
            // On another thread, the method calls itself again through Invoke on the control's
            // thread. Invoke blocks, so the method returns only after that call finishes.
            if (_tabStrip.InvokeRequired)
            {
                _tabStrip.Invoke(new Action(() => AddTabAndActivate(tab)));

                return;
            }

            // Any ITabStripItem that is not an FATabStripItem is skipped without an error.
            if (tab is FATabStripItem)
            {
                _tabStrip.AddTab(tab as FATabStripItem, true);
            }
        }

        public void RemoveTab(ITabStripItem tab)
        {
            if (_tabStrip.InvokeRequired)
            {
                _tabStrip.Invoke(new Action(() => RemoveTab(tab)));

                return;
            }

            if (tab is FATabStripItem)
            {
                _tabStrip.RemoveTab(tab as TabStripItem);
            }
        }

        public void SelectTab(ITabStripItem tab)
        {
            if (_tabStrip.InvokeRequired)
            {
                _tabStrip.Invoke(new Action(() => SelectTab(tab)));

                return;
            }

            if (tab is FATabStripItem)
            {
                _tabStrip.SelectedItem = tab as FATabStripItem;
            }
        }

        public void SelectTab(int index)
        {
            if (_tabStrip.InvokeRequired)
            {
                _tabStrip.Invoke(new Action(() => SelectTab(index)));

                return;
            }

            // An index out of range does nothing: index 3 with 3 tabs, or any index on an empty
            // strip.
            if (index < 0 || index >= Count)
            {
                return;
            }

            // Hands off to the item overload, so the FATabStripItem check applies here as well;
            // its thread check passes, because this already runs on the control's thread.
            SelectTab(_tabStrip.Items[index] as ITabStripItem);
        }

        #endregion
    }
}
