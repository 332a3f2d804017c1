/*
 * Shows work item query results in a grid and passes user actions to a presenter that is attached
 * after construction. The grid's SelectionChanged and MouseDoubleClick events are wired in
 * InitializeComponent and forwarded to the presenter. The _suspendSelectionChanged flag and the
 * handler detaching in DisplayResult keep intermediate selection changes from reaching the
 * presenter. Most public methods check InvokeRequired and, when called off the UI thread, call
 * themselves again through Invoke. ShowDetails and HideDetails switch between a Top-docked query
 * panel with a visible splitter and a single Fill-docked query panel. GetLayoutState and
 * ApplayLayoutState read and restore the query panel's Expand flag and height.
 */
namespace Lorlatra.TfsSpotlight.Views
{
    using System;
    using System.Windows.Forms;

    using Lorlatra.Common;
    using Lorlatra.TfsSpotlight.Data;

    using StructureMap;

    /// <summary>
    /// Shows query results in a grid inside a collapsible panel, with an optional details panel.
    /// Public members that touch controls re-run themselves on the UI thread through Invoke when
    /// called from another thread, and the caller waits for them.
    /// </summary>
    [Author("John Doe")]
    [Pluggable("QueryView")]
    public class QueryView : UserControl, IQueryView
    {
        #region Private fields

        /// <summary>
        /// Set only by AttachPresenter. The event handlers call it without a null check, so
        /// AttachPresenter has to run before the user can select or double-click anything in the
        /// grid.
        /// </summary>
        private IQueryPresenter _presenter;

        /// <summary>
        /// True only while SelectFirstQueryResult clears the selection.
        /// HandleSelectedWorkItemChanged then returns without calling the presenter.
        /// </summary>
        private bool _suspendSelectionChanged;
        
        #endregion

        #region Public interface

        /// <summary>
        /// InitializeComponent builds the controls and subscribes the grid handlers, but no
        /// presenter exists yet at this point.
        /// </summary>
        public QueryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the reference without a thread check and replaces any earlier presenter.
        /// </summary>
        public void AttachPresenter(IQueryPresenter presenter)
        {
            _presenter = presenter;
        }

        public void ClearResults()
        {
            if (gridQueryResult.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run ClearResults again. On that second
                // call InvokeRequired is false, so this return keeps the clearing from also
                // running on the calling thread.
                gridQueryResult.Invoke(new MethodInvoker(ClearResults));
                return;
            }

            bsQueryResult.DataSource = null;
            gridQueryResult.WorkItemCollection = null;
        }

        public void EnableResultGrid()
        {
            // This check uses the view's own InvokeRequired rather than the grid's.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(EnableResultGrid));
                return;
            }

            gridQueryResult.Enabled = true;
        }

        public void DisableResultGrid()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(DisableResultGrid));
                return;
            }

            gridQueryResult.Enabled = false;
        }

        /// <summary>
        /// Only toggles the visibility of the picture box that holds the spinning progress image.
        /// StopResultGridProgress hides it again.
        /// </summary>
        public void StartResultGridProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(StartResultGridProgress));
                return;
            }

            pbQueryProgress.Visible = true;
        }

        public void StopResultGridProgress()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(StopResultGridProgress));
                return;
            }

            pbQueryProgress.Visible = false;
        }

        /// <summary>
        /// Wired to the grid's SelectionChanged in InitializeComponent. DisplayResult detaches it
        /// while rebinding, and SelectFirstQueryResult mutes it through the flag.
        /// </summary>
        private void HandleSelectedWorkItemChanged(object sender, EventArgs e)
        {
            if (_suspendSelectionChanged)
                return;

            _presenter.HandleSelectedWorkItemChanged();
        }

        /// <summary>
        /// Unlike most members, this reads SelectedRows directly without an InvokeRequired check.
        /// </summary>
        public int GetSelectedWorkItemIndex()
        {
            // Returns -1 when nothing is selected. MultiSelect is off, so at most one row is
            // selected.
            if (gridQueryResult.SelectedRows.Count == 0)
                return -1;

            return gridQueryResult.SelectedRows[0].Index;
        }

        public void DisplayResult(QueryResult result)
        {
            if (gridQueryResult.InvokeRequired)
            {
                // The lambda captures result so the marshalled call receives the same argument.
                gridQueryResult.Invoke(new MethodInvoker(() => DisplayResult(result)));
                return;
            }

            // The null check runs after marshalling, so a null result leaves the grid's rows and
            // options as they were on the UI thread.
            if (result == null)
                return;

            // Rebinding the grid changes the selection along the way. The handler is detached so
            // the presenter is not told about each of those intermediate selections, then
            // reattached below.
            gridQueryResult.SelectionChanged -= HandleSelectedWorkItemChanged;

            gridQueryResult.ResultOptions = result.Options;
            gridQueryResult.WorkItemCollection = result.Result;

            // The column may be absent depending on the result options, hence the null check.
            var titleColumn = gridQueryResult.Columns["Title"];
            if (titleColumn != null)
                titleColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            gridQueryResult.SelectionChanged += HandleSelectedWorkItemChanged;
        }

        /// <summary>
        /// Sets the query panel's Text. The lambda captures caption, so the marshalled call
        /// receives the same string.
        /// </summary>
        public void SetQueryCaption(string caption)
        {
            if (pnlQuery.InvokeRequired)
            {
                pnlQuery.Invoke(new MethodInvoker(() => SetQueryCaption(caption)));
                return;
            }

            pnlQuery.Text = caption;
        }

        public void ShowDetails()
        {
            if (pnlDetails.InvokeRequired)
            {
                pnlDetails.Invoke(new MethodInvoker(ShowDetails));
                return;
            }

            pnlDetails.Visible = true;
            // Docking the query panel Top leaves the rest of the view to the details panel, with
            // the splitter between them.
            pnlQuery.Dock = DockStyle.Top;
            splitter1.Visible = true;
         }

        /// <summary>
        /// Reverses each of the three settings made by ShowDetails.
        /// </summary>
        public void HideDetails()
        {
            if (pnlDetails.InvokeRequired)
            {
                pnlDetails.Invoke(new MethodInvoker(HideDetails));
                return;
            }

            pnlDetails.Visible = false;
            // Without details, the query panel fills the whole view.
            pnlQuery.Dock = DockStyle.Fill;
            splitter1.Visible = false;
        }

        /// <summary>
        /// With MultiSelect off, selecting the next row replaces the current selection and raises
        /// SelectionChanged, so the presenter hears of the move. For example, with 3 rows and row 1
        /// selected, row 2 becomes selected. With row 2 selected, the guard fails and nothing
        /// changes.
        /// </summary>
        public void SelectNextWorkItem()
        {
            if (gridQueryResult.InvokeRequired)
            {
                gridQueryResult.Invoke(new MethodInvoker(SelectNextWorkItem));
                return;
            }

            // The guard also ensures a row is selected, so SelectedRows[0] below exists.
            if (!CanMoveToNextWorkItem)
                return;

            int index = gridQueryResult.SelectedRows[0].Index;

            if (index + 1 < gridQueryResult.Rows.Count)
                gridQueryResult.Rows[index + 1].Selected = true;
        }

        public bool CanMoveToNextWorkItem
        {
            // For 5 rows with index 4 selected, 4 + 1 < 5 is false, so the last row cannot move
            // forward.
            get { return gridQueryResult.SelectedRows.Count > 0 && gridQueryResult.SelectedRows[0].Index + 1 < gridQueryResult.Rows.Count; }
        }

        /// <summary>
        /// Wired to pnlQuery.MouseDoubleClick in InitializeComponent. The Expand value it toggles
        /// is what GetLayoutState records.
        /// </summary>
        private void HandleQueryPanelDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click anywhere on the panel toggles its collapsed state.
            pnlQuery.Expand = !pnlQuery.Expand;
        }

        /// <summary>
        /// Mirrors SelectNextWorkItem. With row 3 selected, row 2 becomes selected. With row 0
        /// selected or no selection, the guard returns before SelectedRows[0] is read.
        /// </summary>
        public void SelectPrevoiusWorkItem()
        {
            if (gridQueryResult.InvokeRequired)
            {
                gridQueryResult.Invoke(new MethodInvoker(SelectPrevoiusWorkItem));
                return;
            }

            if (!CanMoveToPreviousWorkItem)
                return;

            int index = gridQueryResult.SelectedRows[0].Index;

            if (index - 1 >= 0)
                gridQueryResult.Rows[index - 1].Selected = true;
        }

        public bool CanMoveToPreviousWorkItem
        {
            // False on row 0 and when nothing is selected.
            get { return gridQueryResult.SelectedRows.Count > 0 && gridQueryResult.SelectedRows[0].Index > 0; }
        }

        /// <summary>
        /// Unlike DisplayResult, this keeps the current collection and options and does not detach
        /// the selection handler.
        /// </summary>
        public void UpdateResultGridRows()
        {
            if (gridQueryResult.InvokeRequired)
            {
                gridQueryResult.Invoke(new MethodInvoker(UpdateResultGridRows));
                return;
            }

            gridQueryResult.RefreshGrid(true, false, false);
        }

        /// <summary>
        /// Forwards to the presenter without looking at the mouse arguments. Like the other
        /// handlers, it needs AttachPresenter to have run.
        /// </summary>
        private void HandleDetailsPanelDoubleClick(object sender, MouseEventArgs e)
        {
            _presenter.HandleDetailsPanelDoubleClick();
        }

        /// <summary>
        /// Because MultiSelect is off, the loop clears at most one row.
        /// </summary>
        public void RemoveSelectionFromResultGrid()
        {
            if (gridQueryResult.InvokeRequired)
            {
                gridQueryResult.Invoke(new MethodInvoker(RemoveSelectionFromResultGrid));
                return;
            }

            // Each deselection raises SelectionChanged, which reaches the presenter because the
            // suspend flag is not set here.
            foreach (DataGridViewRow row in gridQueryResult.SelectedRows)
                row.Selected = false;
        }

        /// <summary>
        /// Puts the selected row at the top of the visible area through
        /// FirstDisplayedScrollingRowIndex, rather than scrolling just far enough to reveal it.
        /// </summary>
        public void EnsureSelectedRowVisible()
        {
            if (gridQueryResult.InvokeRequired)
            {
                gridQueryResult.Invoke(new MethodInvoker(EnsureSelectedRowVisible));
                return;
            }

            if (gridQueryResult.SelectedRows.Count == 0)
                return;

            // Setting the first displayed row can throw when the grid cannot show that row at the
            // top. Scrolling is best-effort, so the failure is ignored.
            try
            {
                gridQueryResult.FirstDisplayedScrollingRowIndex = gridQueryResult.SelectedRows[0].Index;
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Builds a new state object on each call. The view keeps no copy, and the method has no
        /// InvokeRequired check.
        /// </summary>
        public QueryLayoutState GetLayoutState()
        {
            // Height is read while docked Top because a Fill-docked panel reports the leftover
            // client height rather than its own. The old dock is restored afterwards, so the
            // visible layout does not change.
            var oldDock = pnlQuery.Dock;
            
            pnlQuery.Dock = DockStyle.Top;
            
            var state = 
                new QueryLayoutState(
                    pnlQuery.Expand, 
                    pnlQuery.Height);

            pnlQuery.Dock = oldDock;

            return state;
        }

        public void ApplayLayoutState(QueryLayoutState layoutState)
        {
            // A null state leaves the current layout untouched.
            if (layoutState == null)
                return;

            // Only the query panel's height and Expand change here. Its dock style, the splitter
            // and the details panel stay as ShowDetails or HideDetails left them.
            pnlQuery.Height = layoutState.QueryResultHeight;
            pnlQuery.Expand = layoutState.QueryResultExpanded;
        }

        public void SelectFirstQueryResult()
        {
            if (gridQueryResult.InvokeRequired)
            {
                gridQueryResult.Invoke(new MethodInvoker(SelectFirstQueryResult));
                return;
            }

            // With zero rows nothing happens, including no scroll, and this guard keeps Rows[0]
            // valid below.
            if (gridQueryResult.RowCount > 0)
            {
                // The flag keeps the presenter from seeing the empty selection that ClearSelection
                // produces. Selecting row 0 afterwards does notify it, once.
                _suspendSelectionChanged = true;
                gridQueryResult.ClearSelection();
                _suspendSelectionChanged = false;

                // Scrolls to the top first so the newly selected first row is on screen.
                gridQueryResult.FirstDisplayedScrollingRowIndex = 0;
                gridQueryResult.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Raised for any double-click on the grid. The handler does not check which row or button
        /// was hit.
        /// </summary>
        private void HandleGridDoubleClick(object sender, MouseEventArgs e)
        {
            _presenter.HandleWorkItemDoubleClicked();
        }

        public void FillDetailsForm(Control content)
        {
            if (pnlDetails.InvokeRequired)
            {
                // Action and MethodInvoker are both parameterless delegates, so this marshals the
                // same way as the MethodInvoker calls above.
                pnlDetails.Invoke(new Action(() => FillDetailsForm(content)));
                return;
            }

            // Fill makes the supplied control take the whole details panel.
            content.Dock = DockStyle.Fill;
            // Earlier content is not removed first, so each call adds one more child to
            // pnlDetails.
            pnlDetails.Controls.Add(content);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the tooltip and the binding source, which are created with it as their container,
        /// and Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BSE.Windows.Forms.Panel pnlQuery;
        private BSE.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.BindingSource bsQueryResult;
        private System.Windows.Forms.PictureBox pbQueryProgress;
        private Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemResultGrid gridQueryResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn titleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn reasonDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createdDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createdByDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isDirtyDataGridViewCheckBoxColumn;
        private System.Windows.Forms.ToolTip ttHints;
        private System.Windows.Forms.Panel pnlDetails;

        /// <summary>
        /// Only the container's components are disposed explicitly here. Child controls such as the
        /// panels and the grid are disposed by the base Control.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended, and the grid, picture box and binding source are bracketed with
        /// BeginInit/EndInit, so the property settings apply as a batch. pnlDetails, splitter1 and
        /// pnlQuery are added in that order, and WinForms docks children in the reverse order. So
        /// pnlQuery takes its edge first, then the splitter, and pnlDetails gets the remaining
        /// space. The binding source is given the WorkItem type, not data, so ClearResults later
        /// resets it to null.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryView));
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlQuery = new BSE.Windows.Forms.Panel();
            this.pbQueryProgress = new System.Windows.Forms.PictureBox();
            this.gridQueryResult = new Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemResultGrid();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.titleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reasonDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdByDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDirtyDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.splitter1 = new BSE.Windows.Forms.Splitter();
            this.ttHints = new System.Windows.Forms.ToolTip(this.components);
            this.bsQueryResult = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.pnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueryResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsQueryResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.BorderColor = System.Drawing.Color.DimGray;
            this.pnlQuery.CaptionFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.pnlQuery.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlQuery.CaptionHeight = 19;
            this.pnlQuery.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlQuery.CollapsedCaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlQuery.ColorCaptionGradientBegin = System.Drawing.Color.Gold;
            this.pnlQuery.ColorCaptionGradientEnd = System.Drawing.Color.Goldenrod;
            this.pnlQuery.ColorCaptionGradientMiddle = System.Drawing.Color.Empty;
            this.pnlQuery.ColorContentPanelGradientBegin = System.Drawing.Color.Empty;
            this.pnlQuery.ColorContentPanelGradientEnd = System.Drawing.Color.Empty;
            this.pnlQuery.ColorScheme = BSE.Windows.Forms.ColorScheme.Custom;
            this.pnlQuery.Controls.Add(this.pbQueryProgress);
            this.pnlQuery.Controls.Add(this.gridQueryResult);
            resources.ApplyResources(this.pnlQuery, "pnlQuery");
            this.pnlQuery.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlQuery.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Query;
            this.pnlQuery.InnerBorderColor = System.Drawing.Color.Empty;
            this.pnlQuery.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelStyle = BSE.Windows.Forms.PanelStyle.Default;
            this.pnlQuery.ShowExpandIcon = true;
            this.pnlQuery.ShowXPanderPanelProfessionalStyle = true;
            this.ttHints.SetToolTip(this.pnlQuery, resources.GetString("pnlQuery.ToolTip"));
            this.pnlQuery.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleQueryPanelDoubleClick);
            // 
            // pbQueryProgress
            // 
            resources.ApplyResources(this.pbQueryProgress, "pbQueryProgress");
            this.pbQueryProgress.BackColor = System.Drawing.Color.White;
            this.pbQueryProgress.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.SpinningProgressBar;
            this.pbQueryProgress.Name = "pbQueryProgress";
            this.pbQueryProgress.TabStop = false;
            // 
            // gridQueryResult
            // 
            this.gridQueryResult.AllowUserToAddRows = false;
            this.gridQueryResult.AllowUserToDeleteRows = false;
            this.gridQueryResult.AllowUserToOrderColumns = true;
            this.gridQueryResult.AllowUserToResizeRows = false;
            this.gridQueryResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.gridQueryResult.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridQueryResult.BoldDirtyItems = true;
            this.gridQueryResult.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.gridQueryResult.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridQueryResult.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.gridQueryResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridQueryResult.DisplayIsDirtyColumn = false;
            resources.ApplyResources(this.gridQueryResult, "gridQueryResult");
            this.gridQueryResult.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridQueryResult.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.gridQueryResult.MultiSelect = false;
            this.gridQueryResult.Name = "gridQueryResult";
            this.gridQueryResult.PauseBeforeFill = 500;
            this.gridQueryResult.ReadOnly = true;
            this.gridQueryResult.ResultOptions = null;
            this.gridQueryResult.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            this.gridQueryResult.RowHeadersVisible = false;
            this.gridQueryResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridQueryResult.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridQueryResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridQueryResult.SortBackcolor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.gridQueryResult.SortForecolor = System.Drawing.SystemColors.ControlText;
            this.gridQueryResult.StretchLastColumn = false;
            this.gridQueryResult.ValueProvider = null;
            this.gridQueryResult.VirtualMode = true;
            this.gridQueryResult.VirtualThumbTracking = false;
            this.gridQueryResult.WorkItemCollection = null;
            this.gridQueryResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleGridDoubleClick);
            this.gridQueryResult.SelectionChanged += new System.EventHandler(this.HandleSelectedWorkItemChanged);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            resources.ApplyResources(this.idDataGridViewTextBoxColumn, "idDataGridViewTextBoxColumn");
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // titleDataGridViewTextBoxColumn
            // 
            this.titleDataGridViewTextBoxColumn.DataPropertyName = "Title";
            resources.ApplyResources(this.titleDataGridViewTextBoxColumn, "titleDataGridViewTextBoxColumn");
            this.titleDataGridViewTextBoxColumn.Name = "titleDataGridViewTextBoxColumn";
            // 
            // stateDataGridViewTextBoxColumn
            // 
            this.stateDataGridViewTextBoxColumn.DataPropertyName = "State";
            resources.ApplyResources(this.stateDataGridViewTextBoxColumn, "stateDataGridViewTextBoxColumn");
            this.stateDataGridViewTextBoxColumn.Name = "stateDataGridViewTextBoxColumn";
            // 
            // reasonDataGridViewTextBoxColumn
            // 
            this.reasonDataGridViewTextBoxColumn.DataPropertyName = "Reason";
            resources.ApplyResources(this.reasonDataGridViewTextBoxColumn, "reasonDataGridViewTextBoxColumn");
            this.reasonDataGridViewTextBoxColumn.Name = "reasonDataGridViewTextBoxColumn";
            // 
            // createdDateDataGridViewTextBoxColumn
            // 
            this.createdDateDataGridViewTextBoxColumn.DataPropertyName = "CreatedDate";
            resources.ApplyResources(this.createdDateDataGridViewTextBoxColumn, "createdDateDataGridViewTextBoxColumn");
            this.createdDateDataGridViewTextBoxColumn.Name = "createdDateDataGridViewTextBoxColumn";
            this.createdDateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // createdByDataGridViewTextBoxColumn
            // 
            this.createdByDataGridViewTextBoxColumn.DataPropertyName = "CreatedBy";
            resources.ApplyResources(this.createdByDataGridViewTextBoxColumn, "createdByDataGridViewTextBoxColumn");
            this.createdByDataGridViewTextBoxColumn.Name = "createdByDataGridViewTextBoxColumn";
            this.createdByDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // isDirtyDataGridViewCheckBoxColumn
            // 
            this.isDirtyDataGridViewCheckBoxColumn.DataPropertyName = "IsDirty";
            resources.ApplyResources(this.isDirtyDataGridViewCheckBoxColumn, "isDirtyDataGridViewCheckBoxColumn");
            this.isDirtyDataGridViewCheckBoxColumn.Name = "isDirtyDataGridViewCheckBoxColumn";
            this.isDirtyDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // ttHints
            // 
            this.ttHints.IsBalloon = true;
            this.ttHints.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttHints.ToolTipTitle = "Hint";
            // 
            // bsQueryResult
            // 
            this.bsQueryResult.DataSource = typeof(Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem);
            // 
            // pnlDetails
            // 
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.Name = "pnlDetails";
            // 
            // QueryView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlQuery);
            this.Name = "QueryView";
            this.pnlQuery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueryResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsQueryResult)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
