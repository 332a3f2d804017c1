// Stand-in for FarsiLibrary.Win: a small working tab strip on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public enum HitTestResult
    {
        CloseButton,
        TabItem,
        None
    }

    public enum FATabStripItemChangeTypes
    {
        Added,
        Removed,
        Changed,
        SelectionChanged
    }

    public class TabStripItemChangedEventArgs : EventArgs
    {
        public TabStripItemChangedEventArgs(FATabStripItem item, FATabStripItemChangeTypes changeType)
        {
            Item = item;
            ChangeType = changeType;
        }

        public FATabStripItem Item { get; private set; }

        public FATabStripItemChangeTypes ChangeType { get; private set; }
    }

    public class TabStripItemClosingEventArgs : EventArgs
    {
        public TabStripItemClosingEventArgs(FATabStripItem item)
        {
            Item = item;
        }

        public FATabStripItem Item { get; private set; }

        /// <summary>
        /// Set by a handler to keep the tab in the strip.
        /// </summary>
        public bool Cancel { get; set; }
    }

    public delegate void TabStripItemChangedHandler(TabStripItemChangedEventArgs e);

    public delegate void TabStripItemClosingHandler(TabStripItemClosingEventArgs e);

    /// <summary>
    /// One tab: a panel that hosts the tab's content and fills the strip below the tab row while
    /// it is selected.
    /// </summary>
    public class FATabStripItem : Panel
    {
        private string _title = string.Empty;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value ?? string.Empty;
                var strip = Parent as FATabStrip;
                if (strip != null)
                    strip.OnItemChanged(this, FATabStripItemChangeTypes.Changed);
            }
        }

        /// <summary>
        /// Kept up to date by the strip; setting it does not select the tab (use SelectedItem).
        /// </summary>
        public bool Selected { get; set; }
    }

    /// <summary>
    /// A row of tabs (title and, on the selected tab or on every tab with AlwaysShowClose, a close
    /// glyph) above the selected item's content. A left click on a tab selects it; a left click on
    /// a close glyph raises TabStripItemClosing and then removes the tab unless cancelled.
    /// </summary>
    public class FATabStrip : Control, ISupportInitialize
    {
        private const int CloseSize = 8;
        private readonly List<FATabStripItem> _items = new List<FATabStripItem>();
        private FATabStripItem _selectedItem;
        private bool _alwaysShowClose;

        public FATabStrip()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Items = _items.AsReadOnly();
        }

        public event TabStripItemChangedHandler TabStripItemSelectionChanged;

        public event TabStripItemClosingHandler TabStripItemClosing;

        public ReadOnlyCollection<FATabStripItem> Items { get; private set; }

        public bool AlwaysShowClose
        {
            get { return _alwaysShowClose; }
            set { _alwaysShowClose = value; Invalidate(); }
        }

        /// <summary>
        /// Kept only; the strip draws no menu glyph.
        /// </summary>
        public bool AlwaysShowMenuGlyph { get; set; }

        /// <summary>
        /// Selecting an item that is not in the strip is ignored.
        /// </summary>
        public FATabStripItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (value != _selectedItem && (value == null || _items.Contains(value)))
                    Select(value);
            }
        }

        /// <summary>
        /// The area below the tab row; the items are docked to fill it.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, HeaderHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - HeaderHeight)); }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 10; }
        }

        public void AddTab(FATabStripItem item, bool autoSelect)
        {
            if (item == null || _items.Contains(item))
                return;

            item.Dock = DockStyle.Fill;
            item.Visible = false;
            item.Selected = false;
            _items.Add(item);
            Controls.Add(item);
            OnItemChanged(item, FATabStripItemChangeTypes.Added);

            if (autoSelect || _selectedItem == null)
                Select(item);
        }

        /// <summary>
        /// Removing an item that is not in the strip (or null) does nothing. When the selected
        /// item goes, the one that takes its place (or else the last one) is selected.
        /// </summary>
        public void RemoveTab(FATabStripItem item)
        {
            int index = _items.IndexOf(item);
            if (index < 0)
                return;

            _items.RemoveAt(index);
            Controls.Remove(item);
            item.Selected = false;
            OnItemChanged(item, FATabStripItemChangeTypes.Removed);

            if (item == _selectedItem)
                Select(_items.Count == 0 ? null : _items[Math.Min(index, _items.Count - 1)]);
        }

        public HitTestResult HitTest(Point pt)
        {
            int index = GetTabIndexByPoint(pt);
            if (index < 0)
                return HitTestResult.None;

            FATabStripItem item = _items[index];
            Rectangle close = GetCloseBounds(GetTabBounds()[index]);
            close.Inflate(3, 3);
            return HasClose(item) && close.Contains(pt) ? HitTestResult.CloseButton : HitTestResult.TabItem;
        }

        public FATabStripItem GetTabItemByPoint(Point pt)
        {
            int index = GetTabIndexByPoint(pt);
            return index < 0 ? null : _items[index];
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void OnItemChanged(FATabStripItem item, FATabStripItemChangeTypes changeType)
        {
            Invalidate();
            if (TabStripItemSelectionChanged != null)
                TabStripItemSelectionChanged(new TabStripItemChangedEventArgs(item, changeType));
        }

        private void Select(FATabStripItem value)
        {
            _selectedItem = value;
            foreach (FATabStripItem item in _items)
            {
                item.Selected = item == value;
                item.Visible = item == value;
            }
            OnItemChanged(value, FATabStripItemChangeTypes.SelectionChanged);
        }

        private bool HasClose(FATabStripItem item)
        {
            return _alwaysShowClose || item == _selectedItem;
        }

        private List<Rectangle> GetTabBounds()
        {
            var result = new List<Rectangle>();
            int x = 2;
            foreach (FATabStripItem item in _items)
            {
                int width = TextRenderer.MeasureText(item.Title, Font).Width + 12 + (HasClose(item) ? CloseSize + 8 : 0);
                result.Add(new Rectangle(x, 3, width, HeaderHeight - 3));
                x += width;
            }
            return result;
        }

        private static Rectangle GetCloseBounds(Rectangle tab)
        {
            return new Rectangle(tab.Right - CloseSize - 7, tab.Top + (tab.Height - CloseSize) / 2, CloseSize, CloseSize);
        }

        private int GetTabIndexByPoint(Point pt)
        {
            List<Rectangle> tabs = GetTabBounds();
            for (int i = 0; i < tabs.Count; i++)
            {
                if (tabs[i].Contains(pt))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Subscribers hear the click first; then a left click selects or closes.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            FATabStripItem item = GetTabItemByPoint(e.Location);
            if (e.Button != MouseButtons.Left || item == null)
                return;

            if (HitTest(e.Location) != HitTestResult.CloseButton)
            {
                SelectedItem = item;
                return;
            }

            var args = new TabStripItemClosingEventArgs(item);
            if (TabStripItemClosing != null)
                TabStripItemClosing(args);
            if (!args.Cancel)
                RemoveTab(item);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int header = HeaderHeight;
            g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, header);
            g.DrawLine(SystemPens.ControlDark, 0, header - 1, ClientSize.Width, header - 1);

            List<Rectangle> tabs = GetTabBounds();
            const TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
                                          TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            for (int i = 0; i < tabs.Count; i++)
            {
                FATabStripItem item = _items[i];
                Rectangle tab = tabs[i];
                bool selected = item == _selectedItem;

                // The selected tab covers the line under the row, so it joins its content.
                using (var brush = new SolidBrush(selected ? SystemColors.Window : Color.FromArgb(225, 230, 238)))
                {
                    g.FillRectangle(brush, tab.X, tab.Y, tab.Width, selected ? tab.Height : tab.Height - 1);
                }
                g.DrawLines(SystemPens.ControlDark, new[]
                {
                    new Point(tab.X, tab.Bottom - 1), new Point(tab.X, tab.Y),
                    new Point(tab.Right, tab.Y), new Point(tab.Right, tab.Bottom - 1)
                });

                int textRight = HasClose(item) ? GetCloseBounds(tab).Left - 4 : tab.Right - 4;
                var textBounds = new Rectangle(tab.X + 6, tab.Y, Math.Max(0, textRight - tab.X - 6), tab.Height);
                TextRenderer.DrawText(g, item.Title, Font, textBounds, SystemColors.ControlText, flags);

                if (HasClose(item))
                {
                    Rectangle close = GetCloseBounds(tab);
                    using (var pen = new Pen(Color.DimGray, 2))
                    {
                        g.DrawLine(pen, close.Left, close.Top, close.Right, close.Bottom);
                        g.DrawLine(pen, close.Left, close.Bottom, close.Right, close.Top);
                    }
                }
            }
        }
    }
}
