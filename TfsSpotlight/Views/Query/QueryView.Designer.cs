using Lorlatra.TfsSpotlight.Shell.Proxies;

namespace Lorlatra.TfsSpotlight.Views.Query
{
    partial class QueryView
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pbQueryProgress = new System.Windows.Forms.PictureBox();
            this.gridQueryResult = new Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemResultGrid();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.titleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reasonDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createdByDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDirtyDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ttHints = new System.Windows.Forms.ToolTip(this.components);
            this.bsQueryResult = new System.Windows.Forms.BindingSource(this.components);
            this.kscSplitter = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.khHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueryResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsQueryResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kscSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kscSplitter.Panel1)).BeginInit();
            this.kscSplitter.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscSplitter.Panel2)).BeginInit();
            this.kscSplitter.SuspendLayout();
            this.SuspendLayout();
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridQueryResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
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
            // kscSplitter
            // 
            this.kscSplitter.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kscSplitter, "kscSplitter");
            this.kscSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.kscSplitter.Name = "kscSplitter";
            // 
            // kscSplitter.Panel1
            // 
            this.kscSplitter.Panel1.Controls.Add(this.pbQueryProgress);
            this.kscSplitter.Panel1.Controls.Add(this.gridQueryResult);
            this.kscSplitter.Panel1.Controls.Add(this.khHeader);
            this.kscSplitter.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            // 
            // khHeader
            // 
            resources.ApplyResources(this.khHeader, "khHeader");
            this.khHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.khHeader.Name = "khHeader";
            // 
            // khHeader.Values
            // 
            this.khHeader.Values.Description = resources.GetString("khHeader.Values.Description");
            this.khHeader.Values.Heading = resources.GetString("khHeader.Values.Heading");
            this.khHeader.Values.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Query;
            // 
            // QueryView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kscSplitter);
            this.Name = "QueryView";
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridQueryResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsQueryResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kscSplitter.Panel1)).EndInit();
            this.kscSplitter.Panel1.ResumeLayout(false);
            this.kscSplitter.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscSplitter.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kscSplitter)).EndInit();
            this.kscSplitter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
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
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kscSplitter;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader khHeader;
    }
}
