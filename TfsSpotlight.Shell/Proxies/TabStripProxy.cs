/*
 * Adapts an FATabStrip to ITabStrip in both directions. Shell calls (add, remove, select, index
 * and count) run through a ControlInvoker over the strip, and the tab operations act only on
 * FATabStripItem instances. Strip events (selection change, closing, middle click, mouse wheel)
 * are filtered and forwarded to the ITabStripPresenter given to AttachPresenter. Closing and
 * selection events are dropped until one is attached.
 */
using System;
using System.Windows.Forms;
using FarsiLibrary.Win;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    public class TabStripProxy : ITabStrip
    {
        #region Fields

        /// <summary>
        /// Not readonly: AttachPresenter sets it after construction and replaces it on each later
        /// call.
        /// </summary>
        private ITabStripPresenter _presenter;
        private readonly FATabStrip _tabStrip;
        private readonly ControlInvoker _tabInvoker;

        #endregion Fields

        #region Constructors

        public TabStripProxy(FATabStrip tabStrip)
        {
            _tabStrip = tabStrip;
            _tabInvoker = new ControlInvoker(tabStrip);
            // The handlers are wired here, but the presenter they forward to arrives later through
            // AttachPresenter.
            _tabStrip.TabStripItemSelectionChanged += OnTabStripItemChanged;
            _tabStrip.TabStripItemClosing += OnTabStripItemClosing;
            _tabStrip.MouseWheel += HandleTabStripScrolled;
            _tabStrip.MouseClick += HandleTabStripClicked;
        }

        private void HandleTabStripClicked(object sender, MouseEventArgs e)
        {
            // Anything other than a hit on a tab item is ignored.
            if (_tabStrip.HitTest(e.Location) != HitTestResult.TabItem)
            {
                return;
            }

            // A middle click closes the tab under the pointer: the presenter is told first, then
            // the tab is removed from the strip. If that tab does not implement ITabStripItem, the
            // presenter receives null.
            if (e.Button == MouseButtons.Middle)
            {
                var tab = _tabStrip.GetTabItemByPoint(e.Location);
                _presenter.HandleTabClosing(tab as ITabStripItem);
                _tabStrip.RemoveTab(tab);
            }
            else
            {
                // Any other button only gives the strip focus.
                _tabStrip.Focus();
            }
        }
        #endregion Constructors

        #region Implementation of ITabStrip

        public int SelectedTabIndex
        {
            get { return _tabInvoker.RunAndReturnInControlsThread(() => _tabStrip.Items.IndexOf(_tabStrip.SelectedItem)); }
        }

        public int Count
        {
            get { return _tabInvoker.RunAndReturnInControlsThread(() => _tabStrip.Items.Count); }
        }

        private void HandleTabStripScrolled(object sender, MouseEventArgs e)
        {
            if (_tabStrip.HitTest(e.Location) != HitTestResult.TabItem)
            {
                return;
            }

            // A zero delta or fewer than two tabs leaves nothing to scroll to.
            if (e.Delta == 0 || _tabStrip.Items.Count < 2)
            {
                return;
            }

            // The wheel sign is inverted: a forward notch of delta +120 sends -1, and a backward
            // notch of -120 sends +1.
            _presenter.HandleTabScrolled(Math.Sign(e.Delta) * -1);
        }

        public void AttachPresenter(ITabStripPresenter presenter)
        {
            _presenter = presenter;
        }

        private void OnTabStripItemClosing(TabStripItemClosingEventArgs e)
        {
            // Skipped until a presenter is attached, and for items that are not ITabStripItem.
            if (_presenter == null || !(e.Item is ITabStripItem))
            {
                return;
            }

            _presenter.HandleTabClosing(e.Item as ITabStripItem);
        }

        private void OnTabStripItemChanged(TabStripItemChangedEventArgs e)
        {
            // Only SelectionChanged notifications are forwarded; other change types on the same
            // event are dropped.
            if (e.ChangeType != FATabStripItemChangeTypes.SelectionChanged || _presenter == null || !(e.Item is ITabStripItem))
            {
                return;
            }

            _presenter.HandleSelectedTabChanged(e.Item as ITabStripItem);
        }

        public void AddTabAndActivate(ITabStripItem tab)
        {
            _tabInvoker.RunInControlsThread(() =>
                                                {
                                                    // An ITabStripItem that is not an FATabStripItem is
                                                    // silently not added; RemoveTab and SelectTab use
                                                    // the same check.
                                                    if (tab is FATabStripItem)
                                                    {
                                                        _tabStrip.AddTab(tab as FATabStripItem, true);
                                                    }
                                                });
        }

        public void RemoveTab(ITabStripItem tab)
        {
            _tabInvoker.RunInControlsThread(() =>
                                                {
                                                    if (tab is FATabStripItem)
                                                    {
                                                        _tabStrip.RemoveTab(tab as FATabStripItem);
                                                    }
                                                });
        }

        public void SelectTab(ITabStripItem tab)
        {
            _tabInvoker.RunInControlsThread(() =>
                                                {
                                                    if (tab is FATabStripItem)
                                                    {
                                                        _tabStrip.SelectedItem = tab as FATabStripItem;
                                                    }
                                                });
        }

        public void SelectTab(int index)
        {
            _tabInvoker.RunInControlsThread(() =>
                                                {
                                                    // The bounds are checked inside the delegate against
                                                    // Count. With three tabs, -1 and 3 do nothing, while
                                                    // 2 selects the third tab.
                                                    if (index < 0 || index >= Count)
                                                    {
                                                        return;
                                                    }

                                                    // An item that is not ITabStripItem becomes null
                                                    // here, and the other SelectTab overload ignores
                                                    // null.
                                                    SelectTab(_tabStrip.Items[index] as ITabStripItem);
                                                });
        }
        #endregion
    }
}
