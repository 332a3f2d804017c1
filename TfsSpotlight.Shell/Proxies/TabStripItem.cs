/*
 * Hosts a single view control in a tab page and links the tab to a presenter and a Guid
 * identifier. Changes to the lock state and to the caption go through a ControlInvoker built on
 * this item rather than touching the controls directly. The caption follows the presenter's dirty
 * state by adding a trailing asterisk.
 */
using System;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    [Author("John Doe")]
    public class TabStripItem : FarsiLibrary.Win.FATabStripItem, ITabStripItem
    {
        private Control _view;
        private Guid _guid;
        private ITabPresenter _presenter;
        private bool _locked;
        private readonly ControlInvoker _invoker;

        public Control View
        {
            get { return _view;}
            set
            {
                // Clearing first keeps exactly one view in the tab. The previous view is only
                // removed, not disposed.
                Controls.Clear();
                Controls.Add(value);
                _view = value;
                _view.Dock = DockStyle.Fill;
            }
        }

        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public ITabPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// A locked tab's view is disabled, so it cannot be edited while its presenter works.
        /// </summary>
        public bool Locked
        {
            get { return _locked; }
            set
            {
                // The flag is stored at once, but the enabled state is applied through the
                // invoker. The lambda uses value rather than _locked, so it applies the state this
                // call asked for.
                _locked = value;
                _invoker.RunInControlsThread(() =>
                {
                    // When no view has been set yet, only the flag is recorded.
                    if (_view != null) _view.Enabled = !value;
                });
            }
        }

        public TabStripItem()
        {
            // Locked and SetCaption rely on this invoker, so it is created before either can run.
            _invoker = new ControlInvoker(this);
        }

        public void SetCaption(string caption)
        {
            _invoker.RunInControlsThread(() => Title = caption);
        }

        /// <summary>
        /// The presenter's caption, with a '*' while it has unsaved edits.
        /// </summary>
        public void RefreshCaption()
        {
            // Without a presenter, the current title stays as it is.
            if (_presenter == null)
            {
                return;
            }

            // For example, a dirty presenter whose caption is "Query 7" gives the title "Query
            // 7*".
            SetCaption(_presenter.IsDirty ? _presenter.GetCaption() + "*" : _presenter.GetCaption());
        }
    }
}
