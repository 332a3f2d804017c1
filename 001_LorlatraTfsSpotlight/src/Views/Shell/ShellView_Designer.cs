namespace Lorlatra.TfsSpotlight.Views.Shell
{
	partial class ShellView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem miExit;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem miProjects;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem miAbout;
		/// <summary>
		/// Exposed as TabStrip.
		/// </summary>
		private FarsiLibrary.Win.FATabStrip tabsMain;
		private System.Windows.Forms.StatusStrip statusMain;
		private System.Windows.Forms.ToolStripStatusLabel sbMessage;
		private System.Windows.Forms.ToolStripProgressBar sbProgressBar;
		private FarsiLibrary.Win.FATabStripItem faTabStripItem1;
		private System.Windows.Forms.ToolStripMenuItem miConnect;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem queryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem miRefreshQuery;
		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripButton tsbRefreshQuery;
		private BSE.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ToolStripButton tsbItemPrev;
		private System.Windows.Forms.ToolStripButton tsbItemNext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsbItemSave;
		private System.Windows.Forms.ToolStripButton tsbItemRefresh;
		private System.Windows.Forms.ToolStripButton tsbExit;
		private System.Windows.Forms.ToolStripButton tsbAbout;
		/// <summary>
		/// Its Width and Expand are saved and restored through ShellLayoutState. The servers view
		/// is docked inside it at run time.
		/// </summary>
		private BSE.Windows.Forms.Panel serversPanel;
		private System.Windows.Forms.ToolStripButton tsbSaveAll;
		private TfsSpotlight.Controls.MonitPanel monitPanel1;
		private System.Windows.Forms.ToolStripLabel tslGoToWorkItem;
		/// <summary>
		/// Target of the Ctrl+G shortcut and a support element of the go-to-work-item command.
		/// </summary>
		private System.Windows.Forms.ToolStripTextBox tstWorkItemId;
		/// <summary>
		/// Exposed as ServersSplitButton, and also a support element of the go-to-work-item
		/// command.
		/// </summary>
		private System.Windows.Forms.ToolStripSplitButton tsbGoToWorkItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbSettings;
		private System.Windows.Forms.ContextMenuStrip cmsServer;
		private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbConnect;
		private System.Windows.Forms.ToolStripButton tsbDisconnect;
		private System.Windows.Forms.ToolStripButton tsbCreate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here, and cmsServer is owned by it.
			// Controls in the Controls collection are disposed by base.Dispose.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShellView));
			this.menuMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miConnect = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.miExit = new System.Windows.Forms.ToolStripMenuItem();
			this.queryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miRefreshQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miProjects = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.faTabStripItem1 = new FarsiLibrary.Win.FATabStripItem();
			this.statusMain = new System.Windows.Forms.StatusStrip();
			this.sbMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.sbProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbCreate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbRefreshQuery = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbItemPrev = new System.Windows.Forms.ToolStripButton();
			this.tsbItemNext = new System.Windows.Forms.ToolStripButton();
			this.tsbItemSave = new System.Windows.Forms.ToolStripButton();
			this.tsbSaveAll = new System.Windows.Forms.ToolStripButton();
			this.tsbItemRefresh = new System.Windows.Forms.ToolStripButton();
			this.tsbExit = new System.Windows.Forms.ToolStripButton();
			this.tsbAbout = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tslGoToWorkItem = new System.Windows.Forms.ToolStripLabel();
			this.tstWorkItemId = new System.Windows.Forms.ToolStripTextBox();
			this.tsbGoToWorkItem = new System.Windows.Forms.ToolStripSplitButton();
			this.tsbSettings = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.splitter1 = new BSE.Windows.Forms.Splitter();
			this.tabsMain = new FarsiLibrary.Win.FATabStrip();
			this.serversPanel = new BSE.Windows.Forms.Panel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbConnect = new System.Windows.Forms.ToolStripButton();
			this.tsbDisconnect = new System.Windows.Forms.ToolStripButton();
			this.monitPanel1 = new Lorlatra.TfsSpotlight.Controls.MonitPanel();
			this.cmsServer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMain.SuspendLayout();
			this.statusMain.SuspendLayout();
			this.tsMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabsMain)).BeginInit();
			this.serversPanel.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.cmsServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.queryToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
			resources.ApplyResources(this.menuMain, "menuMain");
			this.menuMain.Name = "menuMain";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miConnect,
            this.toolStripMenuItem1,
            this.miExit});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			// 
			// miConnect
			// 
			this.miConnect.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Connect;
			this.miConnect.Name = "miConnect";
			resources.ApplyResources(this.miConnect, "miConnect");
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// miExit
			// 
			this.miExit.Name = "miExit";
			resources.ApplyResources(this.miExit, "miExit");
			// 
			// queryToolStripMenuItem
			// 
			this.queryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRefreshQuery});
			this.queryToolStripMenuItem.Name = "queryToolStripMenuItem";
			resources.ApplyResources(this.queryToolStripMenuItem, "queryToolStripMenuItem");
			// 
			// miRefreshQuery
			// 
			this.miRefreshQuery.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Refresh;
			this.miRefreshQuery.Name = "miRefreshQuery";
			resources.ApplyResources(this.miRefreshQuery, "miRefreshQuery");
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miProjects});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			// 
			// miProjects
			// 
			this.miProjects.Name = "miProjects";
			resources.ApplyResources(this.miProjects, "miProjects");
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			// 
			// miAbout
			// 
			this.miAbout.Name = "miAbout";
			resources.ApplyResources(this.miAbout, "miAbout");
			// 
			// faTabStripItem1
			// 
			this.faTabStripItem1.IsDrawn = true;
			this.faTabStripItem1.Name = "faTabStripItem1";
			this.faTabStripItem1.Selected = true;
			resources.ApplyResources(this.faTabStripItem1, "faTabStripItem1");
			this.faTabStripItem1.Title = "TabStrip Page 1";
			// 
			// statusMain
			// 
			this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbMessage,
            this.sbProgressBar});
			this.statusMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			resources.ApplyResources(this.statusMain, "statusMain");
			this.statusMain.Name = "statusMain";
			// 
			// sbMessage
			// 
			this.sbMessage.Name = "sbMessage";
			resources.ApplyResources(this.sbMessage, "sbMessage");
			this.sbMessage.Spring = true;
			// 
			// sbProgressBar
			// 
			this.sbProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.sbProgressBar.Name = "sbProgressBar";
			resources.ApplyResources(this.sbProgressBar, "sbProgressBar");
			this.sbProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// tsMain
			// 
			this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreate,
            this.toolStripSeparator1,
            this.tsbRefreshQuery,
            this.toolStripSeparator2,
            this.tsbItemPrev,
            this.tsbItemNext,
            this.tsbItemSave,
            this.tsbSaveAll,
            this.tsbItemRefresh,
            this.tsbExit,
            this.tsbAbout,
            this.toolStripSeparator3,
            this.tslGoToWorkItem,
            this.tstWorkItemId,
            this.tsbGoToWorkItem,
            this.tsbSettings,
            this.toolStripSeparator4});
			resources.ApplyResources(this.tsMain, "tsMain");
			this.tsMain.Name = "tsMain";
			// 
			// tsbCreate
			// 
			this.tsbCreate.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.add_16x16;
			resources.ApplyResources(this.tsbCreate, "tsbCreate");
			this.tsbCreate.Name = "tsbCreate";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tsbRefreshQuery
			// 
			this.tsbRefreshQuery.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Refresh;
			resources.ApplyResources(this.tsbRefreshQuery, "tsbRefreshQuery");
			this.tsbRefreshQuery.Name = "tsbRefreshQuery";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// tsbItemPrev
			// 
			this.tsbItemPrev.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Previous;
			resources.ApplyResources(this.tsbItemPrev, "tsbItemPrev");
			this.tsbItemPrev.Name = "tsbItemPrev";
			// 
			// tsbItemNext
			// 
			this.tsbItemNext.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Next;
			resources.ApplyResources(this.tsbItemNext, "tsbItemNext");
			this.tsbItemNext.Name = "tsbItemNext";
			// 
			// tsbItemSave
			// 
			this.tsbItemSave.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Saving;
			resources.ApplyResources(this.tsbItemSave, "tsbItemSave");
			this.tsbItemSave.Name = "tsbItemSave";
			// 
			// tsbSaveAll
			// 
			this.tsbSaveAll.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Saving;
			resources.ApplyResources(this.tsbSaveAll, "tsbSaveAll");
			this.tsbSaveAll.Name = "tsbSaveAll";
			// 
			// tsbItemRefresh
			// 
			this.tsbItemRefresh.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Refresh;
			resources.ApplyResources(this.tsbItemRefresh, "tsbItemRefresh");
			this.tsbItemRefresh.Name = "tsbItemRefresh";
			// 
			// tsbExit
			// 
			this.tsbExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbExit.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Exit;
			resources.ApplyResources(this.tsbExit, "tsbExit");
			this.tsbExit.Name = "tsbExit";
			// 
			// tsbAbout
			// 
			this.tsbAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbAbout.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Help;
			resources.ApplyResources(this.tsbAbout, "tsbAbout");
			this.tsbAbout.Name = "tsbAbout";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// tslGoToWorkItem
			// 
			this.tslGoToWorkItem.Name = "tslGoToWorkItem";
			resources.ApplyResources(this.tslGoToWorkItem, "tslGoToWorkItem");
			// 
			// tstWorkItemId
			// 
			this.tstWorkItemId.Name = "tstWorkItemId";
			resources.ApplyResources(this.tstWorkItemId, "tstWorkItemId");
			// 
			// tsbGoToWorkItem
			// 
			this.tsbGoToWorkItem.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.zoom_16x16;
			resources.ApplyResources(this.tsbGoToWorkItem, "tsbGoToWorkItem");
			this.tsbGoToWorkItem.Name = "tsbGoToWorkItem";
			// 
			// tsbSettings
			// 
			this.tsbSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbSettings.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.settings1_16x16;
			resources.ApplyResources(this.tsbSettings, "tsbSettings");
			this.tsbSettings.Name = "tsbSettings";
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.Color.DimGray;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// tabsMain
			// 
			this.tabsMain.AlwaysShowClose = false;
			this.tabsMain.AlwaysShowMenuGlyph = false;
			resources.ApplyResources(this.tabsMain, "tabsMain");
			this.tabsMain.Name = "tabsMain";
			this.tabsMain.SelectedItem = this.faTabStripItem1;
			// 
			// serversPanel
			// 
			this.serversPanel.BackColor = System.Drawing.Color.Transparent;
			this.serversPanel.BorderColor = System.Drawing.Color.DimGray;
			this.serversPanel.CaptionFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.serversPanel.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.serversPanel.CaptionHeight = 19;
			this.serversPanel.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.serversPanel.CollapsedCaptionForeColor = System.Drawing.Color.OliveDrab;
			this.serversPanel.ColorCaptionGradientBegin = System.Drawing.Color.YellowGreen;
			this.serversPanel.ColorCaptionGradientEnd = System.Drawing.Color.OliveDrab;
			this.serversPanel.ColorCaptionGradientMiddle = System.Drawing.Color.Transparent;
			this.serversPanel.ColorContentPanelGradientBegin = System.Drawing.Color.White;
			this.serversPanel.ColorContentPanelGradientEnd = System.Drawing.Color.White;
			this.serversPanel.ColorScheme = BSE.Windows.Forms.ColorScheme.Custom;
			this.serversPanel.Controls.Add(this.toolStrip1);
			resources.ApplyResources(this.serversPanel, "serversPanel");
			this.serversPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.serversPanel.Image = ((System.Drawing.Image)(resources.GetObject("serversPanel.Image")));
			this.serversPanel.InnerBorderColor = System.Drawing.Color.Transparent;
			this.serversPanel.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.serversPanel.Name = "serversPanel";
			this.serversPanel.PanelStyle = BSE.Windows.Forms.PanelStyle.Default;
			this.serversPanel.ShowExpandIcon = true;
			this.serversPanel.ShowTransparentBackground = false;
			this.serversPanel.ShowXPanderPanelProfessionalStyle = true;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbConnect,
            this.tsbDisconnect});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// tsbConnect
			// 
			this.tsbConnect.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Connect1;
			resources.ApplyResources(this.tsbConnect, "tsbConnect");
			this.tsbConnect.Name = "tsbConnect";
			// 
			// tsbDisconnect
			// 
			this.tsbDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDisconnect.Image = global::Lorlatra.TfsSpotlight.Properties.Resources.Disconnect;
			resources.ApplyResources(this.tsbDisconnect, "tsbDisconnect");
			this.tsbDisconnect.Name = "tsbDisconnect";
			// 
			// monitPanel1
			// 
			resources.ApplyResources(this.monitPanel1, "monitPanel1");
			this.monitPanel1.Message = "[message]";
			this.monitPanel1.Name = "monitPanel1";
			// 
			// cmsServer
			// 
			this.cmsServer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem});
			this.cmsServer.Name = "cmsServer";
			this.cmsServer.ShowImageMargin = false;
			resources.ApplyResources(this.cmsServer, "cmsServer");
			// 
			// connectToolStripMenuItem
			// 
			this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
			resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
			// 
			// ShellView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabsMain);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.serversPanel);
			this.Controls.Add(this.monitPanel1);
			this.Controls.Add(this.statusMain);
			this.Controls.Add(this.menuMain);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuMain;
			this.Name = "ShellView";
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.statusMain.ResumeLayout(false);
			this.statusMain.PerformLayout();
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabsMain)).EndInit();
			this.serversPanel.ResumeLayout(false);
			this.serversPanel.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.cmsServer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
