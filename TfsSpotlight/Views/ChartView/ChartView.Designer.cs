namespace Lorlatra.TfsSpotlight.Views.ChartView
{
    partial class ChartView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartView));
            this.chart = new SafeChart();
            this.khgHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.pbQueryProgress = new System.Windows.Forms.PictureBox();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.kcbFields = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.bsChartOptions = new System.Windows.Forms.BindingSource(this.components);
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kcbChartType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kbtnClipboard = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kbtnSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kcbShow3D = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.kcbSortByValueCount = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgHeader.Panel)).BeginInit();
            this.khgHeader.Panel.SuspendLayout();
            this.khgHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsChartOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BorderlineColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.chart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.chart.BorderlineWidth = 2;
            this.chart.BorderSkin.BorderWidth = 2;
            this.chart.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
            resources.ApplyResources(this.chart, "chart");
            this.chart.Name = "chart";
            this.chart.SuppressExceptions = true;
            // 
            // khgHeader
            // 
            resources.ApplyResources(this.khgHeader, "khgHeader");
            this.khgHeader.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.khgHeader.HeaderStyleSecondary = ComponentFactory.Krypton.Toolkit.HeaderStyle.DockInactive;
            this.khgHeader.HeaderVisibleSecondary = false;
            this.khgHeader.Name = "khgHeader";
            // 
            // khgHeader.Panel
            // 
            this.khgHeader.Panel.Controls.Add(this.pbQueryProgress);
            this.khgHeader.Panel.Controls.Add(this.chart);
            this.khgHeader.Panel.Controls.Add(this.kryptonPanel1);
            this.khgHeader.ValuesPrimary.Description = resources.GetString("khgHeader.ValuesPrimary.Description");
            this.khgHeader.ValuesPrimary.Heading = resources.GetString("khgHeader.ValuesPrimary.Heading");
            this.khgHeader.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("khgHeader.ValuesPrimary.Image")));
            this.khgHeader.ValuesSecondary.Description = resources.GetString("khgHeader.ValuesSecondary.Description");
            this.khgHeader.ValuesSecondary.Heading = resources.GetString("khgHeader.ValuesSecondary.Heading");
            this.khgHeader.ValuesSecondary.Image = null;
            // 
            // pbQueryProgress
            // 
            resources.ApplyResources(this.pbQueryProgress, "pbQueryProgress");
            this.pbQueryProgress.BackColor = System.Drawing.Color.White;
            this.pbQueryProgress.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.SpinningProgressBar;
            this.pbQueryProgress.Name = "pbQueryProgress";
            this.pbQueryProgress.TabStop = false;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
            this.kryptonPanel1.Name = "kryptonPanel1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.kcbFields, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.kcbChartType, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.kbtnClipboard, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.kbtnSave, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.kcbShow3D, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.kcbSortByValueCount, 7, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // kcbFields
            // 
            this.kcbFields.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsChartOptions, "FieldName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.kcbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbFields.DropDownWidth = 121;
            this.kcbFields.FormattingEnabled = false;
            resources.ApplyResources(this.kcbFields, "kcbFields");
            this.kcbFields.Name = "kcbFields";
            this.kcbFields.SelectedIndexChanged += new System.EventHandler(this.WorkItemFieldChangedHandler);
            // 
            // bsChartOptions
            // 
            this.bsChartOptions.DataSource = typeof(Lorlatra.TfsSpotlight.Data.ChartOptions);
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(this.kryptonLabel1, "kryptonLabel1");
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Values.ExtraText = resources.GetString("kryptonLabel1.Values.ExtraText");
            this.kryptonLabel1.Values.Image = null;
            this.kryptonLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
            // 
            // kryptonLabel2
            // 
            resources.ApplyResources(this.kryptonLabel2, "kryptonLabel2");
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Values.ExtraText = resources.GetString("kryptonLabel2.Values.ExtraText");
            this.kryptonLabel2.Values.Image = null;
            this.kryptonLabel2.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
            // 
            // kcbChartType
            // 
            this.kcbChartType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsChartOptions, "ChartTypeView", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.kcbChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kcbChartType.DropDownWidth = 121;
            this.kcbChartType.FormattingEnabled = false;
            resources.ApplyResources(this.kcbChartType, "kcbChartType");
            this.kcbChartType.Name = "kcbChartType";
            this.kcbChartType.SelectedIndexChanged += new System.EventHandler(this.ChartTypeChanhedHandler);
            // 
            // kbtnClipboard
            // 
            resources.ApplyResources(this.kbtnClipboard, "kbtnClipboard");
            this.kbtnClipboard.Name = "kbtnClipboard";
            this.kbtnClipboard.Values.ExtraText = resources.GetString("kbtnClipboard.Values.ExtraText");
            this.kbtnClipboard.Values.Image = null;
            this.kbtnClipboard.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnClipboard.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnClipboard.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnClipboard.Values.Text = resources.GetString("kbtnClipboard.Values.Text");
            this.kbtnClipboard.Click += new System.EventHandler(this.CopyChartToClipboardHandler);
            // 
            // kbtnSave
            // 
            resources.ApplyResources(this.kbtnSave, "kbtnSave");
            this.kbtnSave.Name = "kbtnSave";
            this.kbtnSave.Values.ExtraText = resources.GetString("kbtnSave.Values.ExtraText");
            this.kbtnSave.Values.Image = null;
            this.kbtnSave.Values.ImageStates.ImageCheckedNormal = null;
            this.kbtnSave.Values.ImageStates.ImageCheckedPressed = null;
            this.kbtnSave.Values.ImageStates.ImageCheckedTracking = null;
            this.kbtnSave.Values.Text = resources.GetString("kbtnSave.Values.Text");
            this.kbtnSave.Click += new System.EventHandler(this.SaveChartAsImageHandler);
            // 
            // kcbShow3D
            // 
            this.kcbShow3D.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsChartOptions, "ShowIn3D", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.kcbShow3D, "kcbShow3D");
            this.kcbShow3D.Name = "kcbShow3D";
            this.kcbShow3D.Values.ExtraText = resources.GetString("kcbShow3D.Values.ExtraText");
            this.kcbShow3D.Values.Image = null;
            this.kcbShow3D.Values.Text = resources.GetString("kcbShow3D.Values.Text");
            this.kcbShow3D.CheckedChanged += new System.EventHandler(this.ShowIn3DChangedHandler);
            // 
            // kcbSortByValueCount
            // 
            this.kcbSortByValueCount.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsChartOptions, "SortByValueCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.kcbSortByValueCount, "kcbSortByValueCount");
            this.kcbSortByValueCount.Name = "kcbSortByValueCount";
            this.kcbSortByValueCount.Values.ExtraText = resources.GetString("cbSortByValueCount.Values.ExtraText");
            this.kcbSortByValueCount.Values.Image = null;
            this.kcbSortByValueCount.Values.Text = resources.GetString("cbSortByValueCount.Values.Text");
            this.kcbSortByValueCount.CheckedChanged += new System.EventHandler(this.SortByValueCheckedHandler);
            // 
            // ChartView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.khgHeader);
            this.Name = "ChartView";
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.khgHeader.Panel)).EndInit();
            this.khgHeader.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.khgHeader)).EndInit();
            this.khgHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbQueryProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsChartOptions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private SafeChart chart;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup khgHeader;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kcbFields;
        private System.Windows.Forms.BindingSource bsChartOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kcbChartType;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnClipboard;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kbtnSave;
        private System.Windows.Forms.PictureBox pbQueryProgress;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox kcbShow3D;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox kcbSortByValueCount;
    }
}
