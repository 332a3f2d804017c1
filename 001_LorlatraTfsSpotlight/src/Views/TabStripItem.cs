using System;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Core.Interfaces;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("John Doe")]
    public class TabStripItem : FarsiLibrary.Win.FATabStripItem, ITabStripItem
    {
        private Control _view;
        private Guid _guid;
        private ITabPresenter _presenter;

        public Control View
        {
            get { return _view;}
            set
            {
                // Clearing first leaves the new view as the only child control, so no earlier view
                // stays in the tab behind it.
                Controls.Clear();
                Controls.Add(value);
                _view = value;
                // Filling the dock makes the view take the whole tab and resize with it.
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

        public TabStripItem()
        {
        }
    }
}
