/*
 * A WinForms user control for the server list in the options dialog: a presenter pushes settings
 * and a list of ServerSettingsItem into binding sources, and the text boxes and check box edit the
 * selected item in place through those bindings. The buttons only forward to the presenter, which
 * reads the selection back through GetSelectedServer. Every public member that touches controls
 * first checks InvokeRequired and re-enters itself through Invoke, so the presenter may call from
 * any thread. ShowErrors reads the selected item's per-field messages into an ErrorProvider after
 * selection changes and refreshes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Controls;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Properties;
using Lorlatra.TfsSpotlight.Views.Options;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views {
    [Pluggable("OptionsView")]
    [Author("John Doe")]
    public class OptionsView : UserControl, IOptionsView {
        /// <summary>
        /// Set only by AttachPresenter and read by the three click handlers.
        /// </summary>
        private IOptionsPresenter _presener;
        private IContainer components;
        private TabControl tcTabs;
        private TabPage tbServers;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Lorlatra.Windows.Forms.ListBox lbServers;
        private Label label2;
        private TextBox tbServerName;
        private TextBox tbServerUrl;
        private GroupBox groupBox1;
        private Button btnNewServer;
        private GroupBox groupBox2;
        private Button button2;
        private ImageList ilImages;
        private Button btnDeleteServer;
        private Panel panel1;
        private BindingSource bsSettings;
        private BindingSource bsServersSettings;
        private BindingSource bsServers;
        private ErrorProvider epServers;
        private CheckBox cbConnectAtStartup;
        private Label label3;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsView"/> class.
        /// </summary>
		public OptionsView() {
		    InitializeComponent();
            
            // Runs after InitializeComponent, which assigns ilImages to tcTabs.ImageList.
            ilImages.Images.Add( Resources.Servers );
            // Keeps the error icons on the item that is current after any selection move or
            // rebinding of the list.
            bsServers.CurrentChanged+= ( sender, e ) => ShowErrors();
            }

        #region IOptionsView Members

        /// <summary>
        /// Must be called before the buttons are used, because the click handlers call _presener
        /// without a null check.
        /// </summary>
        public void AttachPresenter( IOptionsPresenter presenter ) {
            _presener= presenter;
            }

        /// <summary>
        /// Write-only; each assignment rebinds bsSettings on the UI thread.
        /// </summary>
        public ApplicationSettings DataSource {
            set {
                SetDataSource( value );
                }
            }

        public List<ServerSettingsItem> ServersDataSource {
            set {
                SetServersDataSource( value );
                }
            }

        /// <summary>
        /// The Invoke branch calls this same method again, and on the UI thread InvokeRequired is
        /// false, so the recursion stops after one level.
        /// </summary>
        private void SetServersDataSource( List<ServerSettingsItem> dataSource ) {
            // The presenter may call from a worker thread; Invoke marshals to the UI thread and
            // blocks until the assignment is done.
            if( InvokeRequired ) {
                Invoke( ( System.Action )( ( ) => {
                    SetServersDataSource( dataSource );
                    } ) );
                return;
                }
            // The name, URL and startup boxes bind to bsServers, so they follow the selected item
            // and write back on every change. Cleared first: Mono's binding fails on a shorter list
            // while the old position is past its end.
            bsServers.DataSource= null;
            bsServers.DataSource= dataSource;
            }

        /// <summary>
        /// bsServersSettings reads the "ServersSettings" member of whatever is bound here, so it
        /// follows this assignment.
        /// </summary>
        private void SetDataSource( ApplicationSettings dataSource ) {
            if( InvokeRequired ) {
                Invoke( ( System.Action )delegate {
                    SetDataSource( dataSource );
                    } );
                return;
                }
            bsSettings.DataSource= dataSource;
            }

   

        /// <summary>
        /// Wired to btnNewServer in InitializeComponent; btnDeleteServer and button2 use the two
        /// handlers below.
        /// </summary>
        private void HandleAddServer( object sender, EventArgs e ) {
            _presener.HandleAddServer();
            }

        private void HandleDiscoverServers( object sender, EventArgs e ) {
            _presener.HandleDiscoverServers();
            }

        private void HandleDeleteServer( object sender, EventArgs e ) {
            _presener.HandleDeleteServer();
            }

        public void SelectServer( ServerSettingsItem server ) {
            // The list box shares this control's thread, so checking it and invoking on the
            // control target the same thread.
            if( lbServers.InvokeRequired ) {
                Invoke( ( System.Action )( ( ) => {
                    SelectServer( server );
                    } ) );
                return;
                }
            // Null leaves the current selection unchanged.
            if( server == null ) {
                return;
                }
            // ShowErrors is called directly after this, so the marks are refreshed even when the
            // same item was already selected.
            lbServers.SelectedItem= server;
            ShowErrors();
            }

        public void RefreshSelectedItem() {
            if( InvokeRequired ) {
                Invoke( ( System.Action )RefreshSelectedItem );
                return;
                }
            // The list is owner-drawn, so an edited name shows only after a repaint; ShowErrors
            // picks up messages that changed with the edit.
            lbServers.Invalidate();
            ShowErrors();
            }

        /// <summary>
        /// The validator's messages of the selected server beside its fields.
        /// </summary>
        private void ShowErrors() {
            var server= bsServers.Current as ServerSettingsItem;
            // The indexer returns the message for the named field, and an empty string clears that
            // box's icon, so having no current item clears both.
            epServers.SetError( tbServerName, server != null ? server[ "Name" ] : string.Empty );
            epServers.SetError( tbServerUrl, server != null ? server[ "Url" ] : string.Empty );
            }

        public ServerSettingsItem GetSelectedServer() {
            if( lbServers.InvokeRequired ) {
                // Re-enters on the UI thread; Invoke returns object, hence the cast.
                return Invoke( ( System.Func<ServerSettingsItem> )( ( ) => {
                    return GetSelectedServer();
                    } ) ) as ServerSettingsItem;
                }
            // Null when nothing is selected or the item is not a ServerSettingsItem.
            return lbServers.SelectedItem as ServerSettingsItem;
            }

        public void Disable() {
            // Disabling the user control greys out every child at once.
            if( InvokeRequired ) {
                Invoke( ( System.Action )Disable );
                return;
                }
            Enabled= false;
            }

        /// <summary>
        /// Mirrors Disable and re-enables every child.
        /// </summary>
        public void Enable() {
            if( InvokeRequired ) {
                Invoke( ( System.Action )Enable );
                return;
                }
            Enabled= true;
            }

        #endregion

        /// <summary>
        /// components owns the binding sources, image list and error provider created with it, so
        /// they are disposed here with the control.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
                }
            base.Dispose( disposing );
            }

        /// <summary>
        /// Text, Url and ConnectAtStartup bindings use OnPropertyChanged, so each keystroke writes
        /// into the current ServerSettingsItem; bsServers starts typed as ServerSettingsItem until
        /// a real list is assigned, and epServers takes its data from bsServers.
        /// </summary>
        private void InitializeComponent() {
            components= new Container();
            var resources= new ComponentResourceManager( typeof( OptionsView ) );
            tcTabs= new TabControl();
            tbServers= new TabPage();
            groupBox1= new GroupBox();
            tableLayoutPanel1= new TableLayoutPanel();
            panel1= new Panel();
            btnDeleteServer= new Button();
            btnNewServer= new Button();
            label1= new Label();
            label2= new Label();
            lbServers= new Lorlatra.Windows.Forms.ListBox();
            bsServers= new BindingSource( components );
            tbServerName= new TextBox();
            tbServerUrl= new TextBox();
            cbConnectAtStartup= new CheckBox();
            label3= new Label();
            groupBox2= new GroupBox();
            button2= new Button();
            ilImages= new ImageList( components );
            bsServersSettings= new BindingSource( components );
            bsSettings= new BindingSource( components );
            epServers= new ErrorProvider( components );
            tcTabs.SuspendLayout();
            tbServers.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            ( ( ISupportInitialize )bsServers ).BeginInit();
            groupBox2.SuspendLayout();
            ( ( ISupportInitialize )bsServersSettings ).BeginInit();
            ( ( ISupportInitialize )bsSettings ).BeginInit();
            ( ( ISupportInitialize )epServers ).BeginInit();
            SuspendLayout();
            resources.ApplyResources( tcTabs, "tcTabs" );
            tcTabs.Controls.Add( tbServers );
            tcTabs.ImageList= ilImages;
            tcTabs.Name= "tcTabs";
            tcTabs.SelectedIndex= 0;
            tbServers.Controls.Add( groupBox1 );
            tbServers.Controls.Add( groupBox2 );
            resources.ApplyResources( tbServers, "tbServers" );
            tbServers.Name= "tbServers";
            tbServers.UseVisualStyleBackColor= true;
            groupBox1.Controls.Add( tableLayoutPanel1 );
            resources.ApplyResources( groupBox1, "groupBox1" );
            groupBox1.Name= "groupBox1";
            groupBox1.TabStop= false;
            resources.ApplyResources( tableLayoutPanel1, "tableLayoutPanel1" );
            tableLayoutPanel1.Controls.Add( panel1, 2, 4 );
            tableLayoutPanel1.Controls.Add( label1, 1, 0 );
            tableLayoutPanel1.Controls.Add( label2, 1, 1 );
            tableLayoutPanel1.Controls.Add( lbServers, 0, 0 );
            tableLayoutPanel1.Controls.Add( tbServerName, 2, 0 );
            tableLayoutPanel1.Controls.Add( tbServerUrl, 2, 1 );
            tableLayoutPanel1.Controls.Add( cbConnectAtStartup, 2, 2 );
            tableLayoutPanel1.Controls.Add( label3, 1, 2 );
            tableLayoutPanel1.Name= "tableLayoutPanel1";
            resources.ApplyResources( panel1, "panel1" );
            panel1.Controls.Add( btnDeleteServer );
            panel1.Controls.Add( btnNewServer );
            panel1.Name= "panel1";
            resources.ApplyResources( btnDeleteServer, "btnDeleteServer" );
            btnDeleteServer.Name= "btnDeleteServer";
            btnDeleteServer.UseVisualStyleBackColor= true;
            btnDeleteServer.Click+= HandleDeleteServer;
            resources.ApplyResources( btnNewServer, "btnNewServer" );
            btnNewServer.Name= "btnNewServer";
            btnNewServer.UseVisualStyleBackColor= true;
            btnNewServer.Click+= HandleAddServer;
            resources.ApplyResources( label1, "label1" );
            label1.Name= "label1";
            resources.ApplyResources( label2, "label2" );
            label2.Name= "label2";
            resources.ApplyResources( lbServers, "lbServers" );
            lbServers.DataSource= bsServers;
            lbServers.DisplayMember= "Name";
            lbServers.DrawMode= DrawMode.OwnerDrawVariable;
            lbServers.FormattingEnabled= true;
            lbServers.Name= "lbServers";
            tableLayoutPanel1.SetRowSpan( lbServers, 6 );
            bsServers.DataSource= typeof( ServerSettingsItem );
            resources.ApplyResources( tbServerName, "tbServerName" );
            tbServerName.DataBindings.Add( new Binding( "Text", bsServers, "Name", true, DataSourceUpdateMode.OnPropertyChanged ) );
            tbServerName.Name= "tbServerName";
            resources.ApplyResources( tbServerUrl, "tbServerUrl" );
            tbServerUrl.DataBindings.Add( new Binding( "Text", bsServers, "Url", true, DataSourceUpdateMode.OnPropertyChanged ) );
            tbServerUrl.Name= "tbServerUrl";
            resources.ApplyResources( cbConnectAtStartup, "cbConnectAtStartup" );
            cbConnectAtStartup.DataBindings.Add( new Binding( "Checked", bsServers, "ConnectAtStartup", true, DataSourceUpdateMode.OnPropertyChanged ) );
            cbConnectAtStartup.Name= "cbConnectAtStartup";
            cbConnectAtStartup.UseVisualStyleBackColor= true;
            resources.ApplyResources( label3, "label3" );
            label3.Name= "label3";
            groupBox2.Controls.Add( button2 );
            resources.ApplyResources( groupBox2, "groupBox2" );
            groupBox2.Name= "groupBox2";
            groupBox2.TabStop= false;
            resources.ApplyResources( button2, "button2" );
            button2.Name= "button2";
            button2.UseVisualStyleBackColor= true;
            button2.Click+= HandleDiscoverServers;
            ilImages.ColorDepth= ColorDepth.Depth8Bit;
            resources.ApplyResources( ilImages, "ilImages" );
            ilImages.TransparentColor= Color.Transparent;
            bsServersSettings.DataMember= "ServersSettings";
            bsServersSettings.DataSource= bsSettings;
            bsSettings.DataSource= typeof( ApplicationSettings );
            epServers.ContainerControl= this;
            epServers.DataSource= bsServers;
            resources.ApplyResources( this, "$this" );
            AutoScaleMode= AutoScaleMode.Font;
            Controls.Add( tcTabs );
            Name= "OptionsView";
            tcTabs.ResumeLayout( false );
            tbServers.ResumeLayout( false );
            groupBox1.ResumeLayout( false );
            tableLayoutPanel1.ResumeLayout( false );
            tableLayoutPanel1.PerformLayout();
            panel1.ResumeLayout( false );
            ( ( ISupportInitialize )bsServers ).EndInit();
            groupBox2.ResumeLayout( false );
            ( ( ISupportInitialize )bsServersSettings ).EndInit();
            ( ( ISupportInitialize )bsSettings ).EndInit();
            ( ( ISupportInitialize )epServers ).EndInit();
            ResumeLayout( false );
            }
		}
	}
