/*
 * Holds the designer half of ShellView: the control fields, InitializeComponent and Dispose.
 * InitializeComponent builds the menus, tool strips, status strip, tab strip, the two side-bar
 * panels with their splitters, the monit bar, the save dialog and the server context menu. It
 * takes text, images and layout from the form's resources, then docks the controls in the form.
 * The ShellView constructor calls InitializeComponent before it wraps these fields in proxies, so
 * the fields are null until that call.
 */
namespace Lorlatra.TfsSpotlight.Shell
{
	partial class ShellView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// menuMain is also set as the form's MainMenuStrip and is wrapped as MenuStrip.
		/// </summary>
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
		/// <summary>
		/// statusMain, sbMessage and sbProgressBar go into one StatusBarProxy. sbMessage has Spring
		/// set, so it takes the width that the right-aligned progress bar leaves.
		/// </summary>
		private System.Windows.Forms.StatusStrip statusMain;
		private System.Windows.Forms.ToolStripStatusLabel sbMessage;
		private System.Windows.Forms.ToolStripProgressBar sbProgressBar;
		private System.Windows.Forms.ToolStripMenuItem miConnect;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem queryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem miRefreshQuery;
		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripButton tsbRefreshQuery;
		/// <summary>
		/// splitter1 goes with serversPanel and toolStrip1 into the SideBarProxy exposed as
		/// LeftSideBar.
		/// </summary>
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
		/// <summary>
		/// The monit bar: hidden until a message is shown; a click on it proceeds.
		/// </summary>
		private ComponentFactory.Krypton.Toolkit.KryptonHeader monitBar;
		/// <summary>
		/// The right side bar (history), built like serversPanel.
		/// </summary>
		private BSE.Windows.Forms.Panel historyPanel;
		/// <summary>
		/// toolStrip2 has no items at design time. It and splitter2 go with historyPanel into the
		/// SideBarProxy exposed as RightSideBar.
		/// </summary>
		private System.Windows.Forms.ToolStrip toolStrip2;
		private BSE.Windows.Forms.Splitter splitter2;
		/// <summary>
		/// kryptonManager is constructed with the components container, so Dispose releases it
		/// through that container.
		/// </summary>
		private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;
		/// <summary>
		/// The proxy for this dialog also receives the form. RestoreDirectory is set, so the
		/// current directory is put back after the dialog closes.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolStripLabel tslGoToWorkItem;
		/// <summary>
		/// Design-time placeholders, like the other items of tsMain and toolStrip1: the tool strips
		/// are cleared and rebuilt from the command registrations, the search box by
		/// IMenuService.ConfigureCustomToolStrip.
		/// </summary>
		private System.Windows.Forms.ToolStripTextBox tstWorkItemId;
		private System.Windows.Forms.ToolStripSplitButton tsbGoToWorkItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbSettings;
		private System.Windows.Forms.ContextMenuStrip cmsServer;
		private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
		/// <summary>
		/// toolStrip1 holds tsbConnect and tsbDisconnect and is placed inside serversPanel.
		/// </summary>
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
				// This also disposes kryptonManager, which was created with this container.
				this.components.Dispose();
			}
			// base.Dispose runs whether or not disposing is true, so the Form's own cleanup always
			// happens.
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
			this.monitBar = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.historyPanel = new BSE.Windows.Forms.Panel();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.splitter2 = new BSE.Windows.Forms.Splitter();
			this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.cmsServer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMain.SuspendLayout();
			this.statusMain.SuspendLayout();
			this.tsMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabsMain)).BeginInit();
			this.serversPanel.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.historyPanel.SuspendLayout();
			this.toolStrip2.SuspendLayout();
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
			resources.ApplyResources(this.tsbItemPrev, "tsbItemPrev");
			this.tsbItemPrev.Name = "tsbItemPrev";
			// 
			// tsbItemNext
			// 
			resources.ApplyResources(this.tsbItemNext, "tsbItemNext");
			this.tsbItemNext.Name = "tsbItemNext";
			// 
			// tsbItemSave
			// 
			resources.ApplyResources(this.tsbItemSave, "tsbItemSave");
			this.tsbItemSave.Name = "tsbItemSave";
			// 
			// tsbSaveAll
			// 
			resources.ApplyResources(this.tsbSaveAll, "tsbSaveAll");
			this.tsbSaveAll.Name = "tsbSaveAll";
			// 
			// tsbItemRefresh
			// 
			resources.ApplyResources(this.tsbItemRefresh, "tsbItemRefresh");
			this.tsbItemRefresh.Name = "tsbItemRefresh";
			// 
			// tsbExit
			// 
			this.tsbExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.tsbExit, "tsbExit");
			this.tsbExit.Name = "tsbExit";
			// 
			// tsbAbout
			// 
			this.tsbAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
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
			resources.ApplyResources(this.tsbGoToWorkItem, "tsbGoToWorkItem");
			this.tsbGoToWorkItem.Name = "tsbGoToWorkItem";
			// 
			// tsbSettings
			// 
			this.tsbSettings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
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
			resources.ApplyResources(this.tsbConnect, "tsbConnect");
			this.tsbConnect.Name = "tsbConnect";
			// 
			// tsbDisconnect
			// 
			this.tsbDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbDisconnect, "tsbDisconnect");
			this.tsbDisconnect.Name = "tsbDisconnect";
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.Color.DimGray;
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.Name = "splitter2";
			this.splitter2.TabStop = false;
			// 
			// historyPanel
			// 
			this.historyPanel.BackColor = System.Drawing.Color.Transparent;
			this.historyPanel.BorderColor = System.Drawing.Color.DimGray;
			this.historyPanel.CaptionFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.historyPanel.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.historyPanel.CaptionHeight = 19;
			this.historyPanel.CollapsedCaptionForeColor = System.Drawing.Color.OliveDrab;
			this.historyPanel.ColorCaptionGradientBegin = System.Drawing.Color.YellowGreen;
			this.historyPanel.ColorCaptionGradientEnd = System.Drawing.Color.OliveDrab;
			this.historyPanel.ColorContentPanelGradientBegin = System.Drawing.Color.White;
			this.historyPanel.ColorContentPanelGradientEnd = System.Drawing.Color.White;
			this.historyPanel.Controls.Add(this.toolStrip2);
			resources.ApplyResources(this.historyPanel, "historyPanel");
			this.historyPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.historyPanel.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.historyPanel.Name = "historyPanel";
			this.historyPanel.ShowExpandIcon = true;
			// 
			// toolStrip2
			// 
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			resources.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// monitBar
			// 
			resources.ApplyResources(this.monitBar, "monitBar");
			this.monitBar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.monitBar.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
			this.monitBar.Name = "monitBar";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.RestoreDirectory = true;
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
			// Docking goes from the last control added to the first: menu, status bar, tool strip and
			// monit bar across the top and bottom, then the side bars with their splitters, and the
			// tabs fill what is left.
			this.Controls.Add(this.tabsMain);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.serversPanel);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.historyPanel);
			this.Controls.Add(this.monitBar);
			this.Controls.Add(this.tsMain);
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
			this.historyPanel.ResumeLayout(false);
			this.historyPanel.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.cmsServer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
