/*
 * Extends the WinForms list box so that drawing, measuring and double-click handling are passed to
 * the item itself whenever it implements IListBoxItem; for items of any other type these three
 * handlers do nothing. The constructor switches the control to variable owner drawing, which is
 * what makes the framework call the measure and draw overrides for each item. When EnableHotTrack
 * is set, the item under the mouse pointer is selected as the pointer moves.
 */
using System;
using System.Linq;
using Lorlatra.Common;

namespace Lorlatra.Windows.Forms
{
    using WINNE = System.Windows.Forms.ListBox;

    #region ListBox
    [Author("John Doe")]
    public class ListBox : WINNE
    {
        #region Constructors
        public ListBox()
        {
            // Variable owner draw makes the framework run a measure pass for each item, so each
            // IListBoxItem can report its own height.
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        }
        #endregion Constructors


        #region Functions
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Repaints the whole control after a resize, because an item that reports width 0
            // takes the client width in OnMeasureItem.
            Invalidate(true);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 0x0001) //WM_CREATE
                CreateParams.ExStyle |= 0x02000000;    // Turn on WS_EX_COMPOSITED

            base.WndProc(ref m);
        }

        #endregion

        #region Properties
        public bool EnableHotTrack
        {
            get; set;
        }
        #endregion

        #region Events & Methods
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;

            var item = Items[e.Index] as IListBoxItem;
            if (item == null) return;

            item.Draw(e);
        }
        protected override void OnMeasureItem(System.Windows.Forms.MeasureItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;

            var item = Items[e.Index] as IListBoxItem;
            if (item == null) return;

            var size = item.Measure(e);
            e.ItemHeight = size.Height;
            // A reported width of 0 means fill the control; for example, a size of 0x24 on a
            // 200-pixel-wide client gives a 200x24 item.
            e.ItemWidth = size.Width != 0 ? size.Width : ClientSize.Width;
        }

        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var i = IndexFromPoint(e.Location);
            if (i < 0 || i >= Items.Count) return;

            var item = Items[i] as IListBoxItem;
            if (item == null) return;

            item.HandleDoubleClick(e);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!EnableHotTrack) return;

            int idx = IndexFromPoint(e.Location);
            if (idx < 0 || idx >= Items.Count) return;
            // Skipping the index that is already selected avoids calling SetSelected again on
            // every mouse move inside the same item.
            if (SelectedIndex == idx) return;

            SetSelected(idx, true);
        }
        #endregion

    }
    #endregion ListBox
}
