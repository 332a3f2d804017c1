using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Fluent;
using Lorlatra.TfsSpotlight.Views.Servers;
using BSE.Windows.Forms;
using StructureMap;
using FarsiLibrary.Win;
using System.Drawing;
using Lorlatra.TfsSpotlight.Controls;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Properties;

namespace Lorlatra.TfsSpotlight.Views.Shell
{
	[Author("John Smith")]
	[Pluggable("ShellView")]
	public partial class ShellView : Form, IShellView
	{
		/// <summary>
		/// Set only by AttachPresenter. OnShown, OnClosing and ProcessCmdKey all dereference it, so
		/// the presenter must be attached before the form is shown or receives keys.
		/// </summary>
		private IShellPresenter _presenter;

		/// <summary>
		/// These expose designer controls to the rest of the assembly. A property name need not
		/// match its field, as ServersSplitButton below shows.
		/// </summary>
		internal FATabStrip TabStrip { get { return this.tabsMain; } }
		internal StatusStrip StatusStrip { get { return this.statusMain; } }
		internal ToolStripStatusLabel StatusLabel { get { return this.sbMessage; } }
		internal ToolStripProgressBar StatusProgressBar { get { return this.sbProgressBar; } }
		internal MonitPanel MonitPanel { get { return this.monitPanel1; } }
		internal ToolStripSplitButton ServersSplitButton { get { return this.tsbGoToWorkItem; } }
		internal ToolStripTextBox WorkItemIdTextBox { get { return this.tstWorkItemId; } }

		public ShellView()
		{
			this.InitializeComponent();
		}

	    #region Implementation of IShellView

	    /// <summary>
	    /// Binds command URIs to menu items, buttons and shortcuts. A command with no For call has
	    /// no control of its own and runs only by its shortcut or when executed from elsewhere.
	    /// </summary>
	    public void WireCommands()
	    {
	        ConfigureMenuExpression.Execute("cmd://application/exit")
	                     .Synchronous()
	                     .For(this.miExit)
	                     .For(this.tsbExit)
	                     .WithShortcut(Keys.F10)
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/about")
	                     .Synchronous()
	                     .For(this.miAbout)
	                     .For(this.tsbAbout)
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/connect")
	                     .For(this.tsbConnect);

	        ConfigureMenuExpression.Execute("cmd://application/disconnect")
	                     .For(this.tsbDisconnect);

	        // F5 refreshes the tab and Shift+F5 refreshes the work item. Modifier flags are part
	        // of the key value, so the two never clash; Ctrl+S and Ctrl+Shift+S below are kept
	        // apart the same way.
	        ConfigureMenuExpression.Execute("cmd://application/tab/refresh")
	                     .For(this.miRefreshQuery)
	                     .For(this.tsbRefreshQuery)
	                     .WithShortcut(Keys.F5);

	        ConfigureMenuExpression.Execute("cmd://application/query/next")
	                     .For(this.tsbItemNext);
	        ConfigureMenuExpression.Execute("cmd://application/query/prevoius")
	                     .For(this.tsbItemPrev);

	        ConfigureMenuExpression.Execute("cmd://application/workitem/refresh")
	                     .For(this.tsbItemRefresh)
	                     .WithShortcut(Keys.F5 | Keys.Shift);

	        ConfigureMenuExpression.Execute("cmd://application/tab/save")
	                     .For(this.tsbItemSave)
	                     .WithShortcut(Keys.S | Keys.Control);

	        ConfigureMenuExpression.Execute("cmd://application/projects/toggle")
	                     .Synchronous()
	                     .For(this.miProjects)
	                     .WithShortcut(Keys.F4)
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/query/saveAll")
	                     .For(this.tsbSaveAll)
	                     .WithShortcut(Keys.S | Keys.Shift | Keys.Control);

	        ConfigureMenuExpression.Execute("cmd://application/goToWorkItem")
	                     .SupportElement(this.tsbGoToWorkItem)
	                     .SupportElement(this.tstWorkItemId)
	                     .SupportElement(this.tslGoToWorkItem)
	                     .Synchronous();

	        ConfigureMenuExpression.Execute("cmd://application/activateGoToWorkItemBox")
	                     .For(this.tstWorkItemId)
	                     .WithShortcut(Keys.G | Keys.Control)
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/openSettings")
	                     .For(this.tsbSettings)
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/copyWorkItemIdToClipboard")
	                     .WithShortcut(Keys.W | Keys.Control)
	                     .Synchronous()
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/query/openWorkItem")
	                     .Synchronous()
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/create")
	                     .For(this.tsbCreate)
	                     .WithShortcut(Keys.N | Keys.Control)
	                     .Synchronous()
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/tab/load")
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/autoconnect")
	                     .Synchronous()
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/update")
	                     .AlwaysActive();

	        ConfigureMenuExpression.Execute("cmd://application/restart")
	                     .AlwaysActive();
	    }

	    public void AttachPresenter(IShellPresenter presenter)
	    {
	        _presenter = presenter;
	    }

	    #endregion

	    protected override void OnShown(EventArgs e)
	    {
	        base.OnShown(e);

	        _presenter.HandleShellShown();
	    }

	    protected override void OnClosing(CancelEventArgs e)
	    {
	        base.OnClosing(e);
	        // The close is always cancelled, overriding any Closing handler run by base.OnClosing.
	        // The window can only go away through whatever HandleShellClosing does.
	        e.Cancel = true;
	        
			_presenter.HandleShellClosing();

	    }

	    #region Implementation of IShellView


	    public ShellLayoutState GetCurrentLayoutState()
	    {
	        // Location and Size are the current bounds, so a maximized window records its
	        // maximized bounds.
	        return new ShellLayoutState(
                this.Location,
                this.Size, 
                this.WindowState, 
	            this.serversPanel.Width,
                this.serversPanel.Expand);
	    }

	    public void ApplyLayoutState(ShellLayoutState layoutState)
	    {
            // StartPosition only takes effect when the form is first shown, so a null state must
            // be applied before Show.
            if (layoutState == null)
            {
                this.StartPosition = FormStartPosition.CenterScreen;
                return;
            }

            // A zero location or size counts as unset and keeps the existing value. A window saved
            // exactly at 0,0 therefore keeps its default position.
            if (!layoutState.Location.IsEmpty)
                this.Location = layoutState.Location;

            if (!layoutState.Size.IsEmpty)
                this.Size = layoutState.Size;

            // Bounds are set before WindowState, so they become the normal bounds used when the
            // window is restored.
            this.WindowState = layoutState.WindowState;
	        this.serversPanel.Width = layoutState.ProjectsPaneWith;
            this.serversPanel.Expand = layoutState.ProjectPaneExpanded;
	    }

	    public void SetUpServersPanel(IServersView serversView)
	    {
            // Invoke blocks the calling thread until the UI thread has run the call.
            if (this.serversPanel.InvokeRequired)
            {
                this.serversPanel.Invoke(new Action(() => this.SetUpServersPanel(serversView)));
                return;
            }

	        // A view that is not a Control is ignored without error.
	        if (serversView is Control)
	        {
	            var tmp = serversView as Control;
                tmp.Dock = DockStyle.Fill;
	            this.serversPanel.Controls.Add(tmp);
	            // Docking is laid out from the back of the z-order. Bringing the fill view to the
	            // front lets it take only the space left by the panel's docked toolbar.
	            tmp.BringToFront();
	        }
	    }

	    public void ToggleServerPanel()
	    {
            if (this.serversPanel.InvokeRequired)
            {
                this.serversPanel.Invoke(new Action(() => this.ToggleServerPanel()));
                return;
            }

            this.serversPanel.Expand = !this.serversPanel.Expand;
	    }

	    public void ShowServerPanel()
	    {
            if (this.serversPanel.InvokeRequired)
            {
                this.serversPanel.Invoke(new Action(() => this.ShowServerPanel()));
                return;
            }

            this.serversPanel.Expand = true;
	    }

	    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	    {
	        // Every key combination reaches the presenter first. Base processing always follows,
	        // so menus and the focused control can still act on the same key.
	        this._presenter.HandleRunShortcut(keyData);

	        return base.ProcessCmdKey(ref msg, keyData);
	    }

	    #endregion
	}
}
