using System.Windows.Forms;
using StructureMap;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Proxies;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell
{
	/// <summary>
	/// The main window. ApplicationController hooks its Shown, Closing and Closed events and
	/// registers its parts, each through its proxy.
	/// </summary>
	[Author("John Smith")]
	public partial class ShellView : Form
	{
		/// <summary>
		/// Resolved on the first key press, once the container knows the menu service.
		/// </summary>
		private IMenuService _menuService;

		/// <summary>
		/// These expose designer controls to the rest of the application, each through its proxy.
		/// The side bars are serversPanel on the left and historyPanel on the right, each with its
		/// own tool strip.
		/// </summary>
		public IKryptonManager KryptonManager { get; private set; }
		public IMenuStrip MenuStrip { get; private set; }
		public IToolStrip ToolStrip { get; private set; }
		public IStatusBar StatusBar { get; private set; }
		public IKryptonHeader MonitBar { get; private set; }
		public ISaveFileDialog SaveFileDialog { get; private set; }
		public ISideBar LeftSideBar { get; private set; }
		public ISideBar RightSideBar { get; private set; }
		public ITabStrip TabStrip { get; private set; }

		public ShellView()
		{
			this.InitializeComponent();

			KryptonManager = new KryptonManagerProxy(this.kryptonManager);
			MenuStrip = new MenuStripProxy(this.menuMain);
			ToolStrip = new ToolStripProxy(this.tsMain);
			StatusBar = new StatusBarProxy(this.statusMain, this.sbMessage, this.sbProgressBar);
			MonitBar = new KryptonHeaderProxy(this.monitBar);
			SaveFileDialog = new SaveFileDialogProxy(this.saveFileDialog, this);
			LeftSideBar = new SideBarProxy(this.serversPanel, this.toolStrip1, this.splitter1);
			RightSideBar = new SideBarProxy(this.historyPanel, this.toolStrip2, this.splitter2);
			TabStrip = new TabStripProxy(this.tabsMain);
		}

	    #region Layout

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

	    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	    {
	        // A key bound to a command runs that command and goes no further; any other key gets
	        // the base processing, so menus and the focused control can act on it.
	        if (_menuService == null)
	        {
	            _menuService = ObjectFactory.GetInstance<IMenuService>();
	        }

	        var command = _menuService.GetCommandNameByShortcut(keyData);

	        if (!string.IsNullOrEmpty(command))
	        {
	            _menuService.RunCommand(command);
	            return true;
	        }

	        return base.ProcessCmdKey(ref msg, keyData);
	    }

	    #endregion
	}
}
