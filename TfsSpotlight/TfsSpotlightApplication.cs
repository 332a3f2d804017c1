/*
 * Configures and starts the TfsSpotlight shell on top of ApplicationController. It registers menu
 * commands by URI, places them on the main tool strip, both sidebars and the context menus, and
 * wires the servers, history and go-to-work-item presenters through the StructureMap
 * ObjectFactory. OnSettingDependencies, OnInitialization, OnRun and OnClosing override the
 * controller's hooks: they supply container registrations, build commands and views, start
 * autoconnect and the update check, and send window closing through the exit command. Commands and
 * layout are linked only by matching URI strings.
 */
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Properties;
using Lorlatra.TfsSpotlight.Shell;
using Lorlatra.TfsSpotlight.TFS;
using StructureMap;
using StructureMap.Configuration.DSL;
using Lorlatra.TfsSpotlight.Views.Servers;
using Lorlatra.TfsSpotlight.Views.WorkItemHistory;
using Lorlatra.TfsSpotlight.Views.GoToWorkItem;
using System.Drawing;
using Microsoft.TeamFoundation.Client;

namespace Lorlatra.TfsSpotlight
{
    public class TfsSpotlightApplication : ApplicationController
    {
        #region Constants

        /// <summary>
        /// {0} receives Application.ProductVersion in ApplicationName; the beta pattern is used
        /// when IsBeta is true.
        /// </summary>
        private const string APPLICATION_NAME_FINAL = "TfsSpotlight v{0} by BrinoTix";
        private const string APPLICATION_NAME_BETA = "TfsSpotlight v{0} BETA by BrinoTix";

        #endregion

        #region Functions

        /// <summary>
        /// Each command is built through a fluent chain that ends with Commit. Name and Image give
        /// it a label and an icon, Shortcut binds a key combination, and AlwaysActive and
        /// Asynchronous set flags that MenuService keeps. Commands such as autoconnect, restart and
        /// tab/load get no label or icon here and are placed on no tool strip.
        /// </summary>
        private void SetUpCommands()
        {
            MenuService.RegisterCommand("cmd://application/exit")
                .Name("Exit")
                .Image(Resources.Exit)
                .Shortcut(Keys.F10)
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/about")
               .Name("About")
               .Image(Resources.Help)
               .AlwaysActive()
               .Commit();
                        
            MenuService.RegisterCommand("cmd://application/openSettings")
                .Name("Settings")
                .Image(Resources.Settings)
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/create")
                .Name("Create work item")
                .Image(Resources.Create)
                .Shortcut(Keys.Control | Keys.N)
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/autoconnect")
                .AlwaysActive()
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/tab/save").Name("Save")
                .Image(Resources.Saving)
                .Shortcut(Keys.Control | Keys.S)
                .Asynchronous()
                .Commit();

            // F5 refreshes the tab, while Shift+F5, registered below, refreshes the work item;
            // both use the same label and icon.
            MenuService.RegisterCommand("cmd://application/tab/refresh").Name("Refresh")
                .Image(Resources.Refresh)
                .Shortcut(Keys.F5)
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/copyWorkItemIdToClipboard")
                .Shortcut(Keys.W | Keys.Control)
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/tab/load")
                .AlwaysActive()
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/restart")
                .AlwaysActive()
                .Commit();

            // next query
            MenuService.RegisterCommand("cmd://application/query/next")
                .Name("Next")
                .Image(Resources.Next)
                .Asynchronous()
                .Commit();

            // prev query
            MenuService.RegisterCommand("cmd://application/query/prevoius")
                .Name("Previous")
                .Image(Resources.Previous)
                .Asynchronous()
                .Commit();

            // refresh work item
            MenuService.RegisterCommand("cmd://application/workitem/refresh")
                .Name("Refresh")
                .Image(Resources.Refresh)
                .Shortcut(Keys.F5 | Keys.Shift)
                .Asynchronous()
                .Commit();

            // query -> save all
            MenuService.RegisterCommand("cmd://application/query/saveAll")
                .Name("Save all")
                .Image(Resources.Saving)
                .Shortcut(Keys.S | Keys.Shift | Keys.Control)
                .Asynchronous()
                .Commit();

            // go to work item
            MenuService.RegisterCommand("cmd://application/activateGoToWorkItemBox")
                .Shortcut(Keys.Control | Keys.G)
                .AlwaysActive()
                .Commit();

            // view -> projects menu
            MenuService.RegisterCommand("cmd://application/projects/toggle")
                .Shortcut(Keys.F4)
                .AlwaysActive()
                .Commit();

            // view -> history menu
            MenuService.RegisterCommand("cmd://application/history/toggle")
                .Shortcut(Keys.Control | Keys.H)
                .AlwaysActive()
                .Commit();

            // This command has no flags. Its URI is the key of the custom tool strip built in
            // SetUpGoToWorkItemToolStripView.
            MenuService.RegisterCommand("cmd://application/goToWorkItem")
                .Commit();

            MenuService.RegisterCommand("cmd://application/query/openWorkItem")
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/searchByTitle")
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/workitem/load")
                .AlwaysActive()
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/history/refresh")
                .AlwaysActive()
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/history/open")
                .AlwaysActive()
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/connect")
                .Name("Connect")
                .Image(Resources.Connect1)
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/disconnect")
                .Name("Disconnect")
                .Image(Resources.Disconnect)
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/reconnect")
                .Name("Reconnect")
                .Image(Resources.Reconnect)
                .Asynchronous()
                .Commit();

            MenuService.RegisterCommand("cmd://application/query/openChart")
                .Name("View chart")
                .Image(Resources.Chart)
                .Commit();

            MenuService.RegisterCommand("cmd://application/query/run")
                .Name("Run")
                .Image(Resources.Start)
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/history/clear")
                .Name("Clear all")
                .Image(Resources.ClearHistory)
                .AlwaysActive()
                .Commit();

            MenuService.RegisterCommand("cmd://application/server/refreshProjects")
                .Name("Refresh projects")
                .Image(Resources.Project)
                .Commit();

            // server -> builds 
            MenuService.RegisterCommand("cmd://application/server/openBuild")
                .Name("View builds")
                .Image(Resources.BuildType)
                .Commit();

            // build -> start
            MenuService.RegisterCommand("cmd://application/server/startBuild")
                .Name("Start")
                .Image(Resources.QueueBuild)
                .Commit();

            // The layout refers to commands by URI, so it runs after all registrations. A URI such
            // as query/prevoius must be spelled the same way in both methods, because matching is
            // by string.
            SetUpCommandsConfiguration();
        }

        private void SetUpCommandsConfiguration()
        {
            // AlignRight and AlignLeft place commands at the right and left ends of the main tool
            // strip in the order called, and AddLeftSeparator inserts a divider at the current
            // left position.
            MenuService.ConfigureToolStrip()
                .AlignRight("cmd://application/exit")
                .AlignRight("cmd://application/about")
                .AlignRight("cmd://application/openSettings")
                .AlignLeft("cmd://application/create")
                .AddLeftSeparator()
                .AlignLeft("cmd://application/tab/refresh")
                .AddLeftSeparator()
                .AlignLeft("cmd://application/query/prevoius")
                .AlignLeft("cmd://application/query/next")
                .AlignLeft("cmd://application/tab/save")
                .AlignLeft("cmd://application/query/saveAll")
                .AlignLeft("cmd://application/workitem/refresh")
                .AddLeftSeparator()
                .AlignLeft("cmd://application/query/openChart");

            // Style and Composition carry over to the AlignLeft calls after them. Connect shows
            // image and text, reconnect and disconnect show only their images, and refresh
            // projects goes back to image and text.
            LeftSideBar.ConfigureToolStrip()
                .Style(ToolStripItemDisplayStyle.ImageAndText)
                .Composition(TextImageRelation.ImageBeforeText)
                .AlignLeft("cmd://application/connect")
                .Style(ToolStripItemDisplayStyle.Image)
                .AlignLeft("cmd://application/reconnect")
                .AlignLeft("cmd://application/disconnect")
                .AddLeftSeparator()
                .Style(ToolStripItemDisplayStyle.ImageAndText)
                .AlignLeft("cmd://application/server/refreshProjects");

            RightSidebar.ConfigureToolStrip()
                .Style(ToolStripItemDisplayStyle.ImageAndText)
                .Composition(TextImageRelation.ImageBeforeText)
                .AlignLeft("cmd://application/history/clear");

            MenuService.ConfigureContextMenu("contextMenu://query")
                .Command("cmd://application/query/run");
            MenuService.ConfigureContextMenu("contextMenu://server")
                .Command("cmd://application/connect")
                .Command("cmd://application/reconnect")
                .Command("cmd://application/disconnect")
                .Command("cmd://application/server/refreshProjects");
            MenuService.ConfigureContextMenu("contextMenu://build")
                .Command("cmd://application/server/openBuild");
            MenuService.ConfigureContextMenu("contextMenu://project")
                .Command("cmd://application/create");
        }

        public override string ApplicationName
        {
            get
            {
                if (!IsBeta)
                    return string.Format(APPLICATION_NAME_FINAL, Application.ProductVersion);
                return string.Format(APPLICATION_NAME_BETA, Application.ProductVersion);
            }
        }

        public override Icon ApplicationIcon
        {
            get
            {
                return Resources.ApplicationIcon;
            }
        }


        #endregion
        /// <summary>
        /// Command registration comes first because the go-to tool strip is built on the
        /// goToWorkItem command registered there.
        /// </summary>
        protected override void OnInitialization()
        {
            SetUpCommands();
            SetUpLeftSideBar();
            SetUpRightSideBar();
            SetUpGoToWorkItemToolStripView();
        }

        private void SetUpGoToWorkItemToolStripView()
        {
            // Builds the custom strip for goToWorkItem from a separator, a "Search:" label, a text
            // box and a drop-down button with a zoom icon, in that order.
            var config = MenuService.ConfigureCustomToolStrip("cmd://application/goToWorkItem");
            config.AddSeparator();
            config.AddLabel("Search:");
            var textBox = config.AddTextBox();
            var dropDownButton = config.AddDropDownButton(Resources.zoom_16x16);

            // The view wraps the controls just created, so it is registered as the singleton
            // IGoToWorkItemView. If the presenter depends on that interface, the container
            // supplies this instance, which is why registration comes before GetInstance.
            var goToWorkItemToolstrip = new GoToWorkItemView(dropDownButton, textBox);
            ObjectFactory.Configure(registry =>
                                    registry.BuildInstancesOf<IGoToWorkItemView>().TheDefaultIs(goToWorkItemToolstrip).AsSingletons()
                );

            var presenter = ObjectFactory.GetInstance<IGoToWorkItemPresenter>();
            presenter.Initialize();
        }

        protected override void OnRun()
        {
            // Command states are refreshed before anything runs. Autoconnect is started by its URI
            // like any other command, even though it appears on no strip or menu.
            MenuService.InvalidateCommands();
            MenuService.RunCommand("cmd://application/autoconnect");
            UpdateService.CheckForUpdates();
       }

        protected override void OnClosed()
        {
        }

        /// <summary>
        /// Runs the exit command and then returns true, whatever the command did.
        /// </summary>
        protected override bool OnClosing()
        {
            MenuService.RunCommand("cmd://application/exit");
            return true;
        }

        protected override void OnSettingDependencies(Registry registry)
        {
            // Scanning the TfsSpotlight assembly lets the container find its types, including
            // pluggable views such as HistoryView.
            registry.ScanAssemblies().IncludeAssembly("TfsSpotlight");
            // One shared NotifyAuthenticationNeededCredencialsProvider instance supplies
            // credentials for the whole application.
            registry.BuildInstancesOf<ICredentialsProvider>().TheDefaultIsConcreteType<NotifyAuthenticationNeededCredencialsProvider>().AsSingletons();
            // The main window is the Form that Core.Services.ObjectFactory runs its calls on.
            registry.BuildInstancesOf<Form>().TheDefaultIs(ShellView).AsSingletons();
        }

        /// <summary>
        /// The presenter is resolved and initialized before its ViewControl is hosted, so the
        /// sidebar only receives an initialized view.
        /// </summary>
        private void SetUpLeftSideBar()
        {
            LeftSideBar.Text = "Servers";
            LeftSideBar.Icon = Resources.Server;

            var presenter = ObjectFactory.GetInstance<IServersPresenter>();
            presenter.Initialize();
            LeftSideBar.SetContent(presenter.ViewControl);
        }

        private void SetUpRightSideBar()
        {
            RightSidebar.Text = "History";
            RightSidebar.Icon = Resources.History;
            var presenter = ObjectFactory.GetInstance<IHistoryPresenter>();
            presenter.Initialize();
                        
            // On IHistoryPresenter this property is spelled ViewConrol, unlike ViewControl on
            // IServersPresenter.
            RightSidebar.SetContent(presenter.ViewConrol);        
        }
    }
}
