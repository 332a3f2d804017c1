// Stand-in for Microsoft.TeamFoundation.WorkItemTracking.Controls: a result grid that shows a work item
// collection with its query's columns, and a form that edits a work item's fields, on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace Microsoft.TeamFoundation.WorkItemTracking.Controls
{
    /// <summary>
    /// The display options of a query's result: its SELECT list.
    /// </summary>
    public class ResultOptions
    {
        public ResultOptions(FieldDefinitionCollection fieldDefinitions, string wiql)
        {
            DisplayFields = new Wiql(wiql, fieldDefinitions, name => string.Empty).Select;
        }

        internal List<FieldDefinition> DisplayFields { get; private set; }
    }

    /// <summary>
    /// A grid (always in virtual mode) with one column per display field, named by the field's name;
    /// rows of dirty items are bold when BoldDirtyItems is set.
    /// </summary>
    public class WorkItemResultGrid : DataGridView
    {
        private WorkItemCollection _workItems;
        private Font _boldFont;

        public WorkItemResultGrid()
        {
            VirtualMode = true;
        }

        /// <summary>
        /// Set before WorkItemCollection; without it the columns are the collection's query's SELECT list.
        /// </summary>
        public ResultOptions ResultOptions { get; set; }

        /// <summary>
        /// Setting it rebuilds the columns and rows.
        /// </summary>
        public WorkItemCollection WorkItemCollection
        {
            get { return _workItems; }
            set
            {
                _workItems = value;
                RowCount = 0;
                Columns.Clear();
                if (value == null) return;

                VirtualMode = true;
                foreach (var definition in ResultOptions != null ? ResultOptions.DisplayFields : value.DisplayFields)
                    Columns.Add(new DataGridViewTextBoxColumn { Name = definition.Name, HeaderText = definition.Name, Tag = definition.ReferenceName, SortMode = DataGridViewColumnSortMode.NotSortable });
                RowCount = value.Count;
            }
        }

        public bool BoldDirtyItems { get; set; }

        // Designer-set options the stand-in keeps but does not act on.
        public bool DisplayIsDirtyColumn { get; set; }
        public int PauseBeforeFill { get; set; }
        public Color SortBackcolor { get; set; }
        public Color SortForecolor { get; set; }
        public bool StretchLastColumn { get; set; }
        public object ValueProvider { get; set; }
        public bool VirtualThumbTracking { get; set; }

        /// <summary>
        /// Repaints the rows, so changed values and dirty marks show (the flags are accepted, the grid always repaints all).
        /// </summary>
        public void RefreshGrid(bool rows, bool columns, bool selection)
        {
            Invalidate();
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            var item = ItemAt(e.RowIndex);
            if (item != null)
            {
                var field = item.Fields.Find((string)Columns[e.ColumnIndex].Tag);
                e.Value = field == null ? null : field.Value;
            }
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var item = ItemAt(e.RowIndex);
            if (BoldDirtyItems && item != null && item.IsDirty)
                e.CellStyle.Font = _boldFont ?? (_boldFont = new Font(Font, FontStyle.Bold));
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// Mono's grid lets code select a second row despite MultiSelect being off; keep one selected row.
        /// </summary>
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            if (selected && !MultiSelect)
                foreach (var row in SelectedRows.Cast<DataGridViewRow>().ToList())
                    if (row.Index != rowIndex) base.SetSelectedRowCore(row.Index, false);
            base.SetSelectedRowCore(rowIndex, selected);
        }

        private WorkItem ItemAt(int row)
        {
            return _workItems != null && row >= 0 && row < _workItems.Count ? _workItems[row] : null;
        }
    }

    /// <summary>
    /// Shows its Item's fields as labelled text boxes in a scrolling panel; edits go into the item
    /// (raising FieldChanged), and changes of the item (also from other threads) show again.
    /// </summary>
    public class WorkItemFormControl : UserControl
    {
        private readonly TableLayoutPanel _panel;
        private readonly Dictionary<Field, TextBox> _editors = new Dictionary<Field, TextBox>();
        private WorkItem _item;
        private bool _writing;

        public WorkItemFormControl()
        {
            _panel = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2, Padding = new Padding(4) };
            _panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Controls.Add(_panel);
        }

        public WorkItem Item
        {
            get { return _item; }
            set
            {
                if (_item != null) _item.FieldChanged -= HandleFieldChanged;
                _item = value;
                if (_item != null) _item.FieldChanged += HandleFieldChanged;
                ShowItem();
            }
        }

        private void ShowItem()
        {
            _panel.SuspendLayout();
            foreach (Control control in _panel.Controls) control.Dispose();
            _panel.Controls.Clear();
            _panel.RowStyles.Clear();
            _editors.Clear();

            if (_item != null)
            {
                _panel.RowCount = _item.Fields.Count + 1;
                foreach (var field in _item.Fields)
                {
                    var multiline = field.Definition.FieldType == "PlainText";
                    var editor = new TextBox
                    {
                        Anchor = AnchorStyles.Left | AnchorStyles.Right,
                        ReadOnly = !field.IsEditable,
                        Multiline = multiline,
                        Height = multiline ? 80 : 20,
                        ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None,
                        Text = Format(field.Value)
                    };
                    var edited = field;
                    editor.TextChanged += (sender, e) => Write(edited, editor.Text);
                    _editors.Add(field, editor);

                    _panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    _panel.Controls.Add(new Label { Text = field.Name + (field.IsRequired ? " *" : string.Empty) + ":", AutoSize = true, Anchor = AnchorStyles.Left });
                    _panel.Controls.Add(editor);
                }
            }
            _panel.ResumeLayout();
        }

        private void Write(Field field, string text)
        {
            if (_writing) return;
            _writing = true;
            try
            {
                field.Value = field.Definition.Parse(text);
            }
            finally
            {
                _writing = false;
            }
        }

        private void HandleFieldChanged(object sender, WorkItemEventArgs e)
        {
            if (_writing || sender != _item) return;
            if (InvokeRequired)
            {
                BeginInvoke(new WorkItemFieldChangeEventHandler(HandleFieldChanged), sender, e);
                return;
            }

            _writing = true;
            try
            {
                foreach (var pair in _editors)
                    if (e.Field == null || e.Field == pair.Key)
                        if (pair.Value.Text != Format(pair.Key.Value)) pair.Value.Text = Format(pair.Key.Value);
            }
            finally
            {
                _writing = false;
            }
        }

        private static string Format(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
