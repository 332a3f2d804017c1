/*
 * Shows the entries of a History as a hot-tracked list with a hand cursor, wrapping each entry in
 * a HistoryEntryItem so the owner-drawn base list box can handle it. Setting DataSource and
 * reading the selected entry both go through Invoke when called off the control's thread, so
 * either can be used from another thread.
 */
using System;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.Windows.Forms;
using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.WorkItemHistory
{
    #region HistoryView: ListBox, IHistoryView
    [Author("John Doe")]
    [Pluggable("HistoryView")]
    public class HistoryView : Lorlatra.Windows.Forms.ListBox, IHistoryView
    {
        #region Constructors
        public HistoryView()
        {
            BorderStyle = BorderStyle.None;
            BackColor = System.Drawing.Color.White;
            EnableHotTrack = true;
            Cursor = Cursors.Hand;
        }
        #endregion Constructors

        #region Properties
        public History DataSource
        {
            set
            {
                SetDataSource(value);
            }
        }
        #endregion Properties

        #region Functions
        public HistoryEntry GetSelectedItem()
        {
            if (InvokeRequired)
                return (HistoryEntry)Invoke(new Func<HistoryEntry>(GetSelectedItem));

            var item = SelectedItem as HistoryEntryItem;
            // Returns null when nothing is selected or when the selection is not a
            // HistoryEntryItem.
            return item != null ? item.HistoryEntry : null;
        }

        void SetDataSource(History dataSource)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => SetDataSource(dataSource)));
                return;
            }

            // The old binding is dropped before the new list is assigned. A null dataSource throws
            // on Entries after the old items are already gone.
            base.DataSource = null;
            // ConvertAll builds a new list with one HistoryEntryItem per entry, in order; an empty
            // history gives an empty list.
            base.DataSource = dataSource.Entries.ConvertAll(entry => new HistoryEntryItem(entry));
        }
        #endregion Functions

    }
    #endregion HistoryView
}
