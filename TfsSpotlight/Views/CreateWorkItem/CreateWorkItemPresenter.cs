/*
 * Fills the create dialog with the connected servers. When a project is given, it preselects that
 * project's server, the project and its remembered default type. As the user changes the server or
 * project, the view asks GetProjects and GetWorkItemTypes for the next list. HandleCreate saves
 * the chosen type as the default of the chosen project, opens a standalone work item presenter in
 * a new tab and closes the dialog. Initialize must come before Show, because it attaches the
 * presenter to the view and fills the lists.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.CreateWorkItem
{
    /// <summary>
    /// Lists the connected servers, their projects and the project's types; Create opens a new
    /// item of the chosen type in its own tab and remembers the type as the project's default.
    /// </summary>
    [Pluggable("CreateWorkItemPresenter")]
    [Author("Jan Nowak")]
    public class CreateWorkItemPresenter : ICreateWorkItemPresenter
    {
        private ICreateWorkItemView View { get; set; }
        private ITfsServerRepository ServerRepository { get; set; }
        private IUserSettingsService UserSettingsService { get; set; }
        private ITabsService TabsService { get; set; }
        private IObjectFactory ObjectFactory { get; set; }
        /// <summary>
        /// Null when the dialog opens without a project.
        /// </summary>
        private ProjectDescriptor Project { get; set; }

        public CreateWorkItemPresenter(ICreateWorkItemView view, ITfsServerRepository serverRepository,
                                       IUserSettingsService userSettingsService,
                                       ITabsService tabsService, IObjectFactory objectFactory)
        {
            View = view;
            ServerRepository = serverRepository;
            UserSettingsService = userSettingsService;
            TabsService = tabsService;
            ObjectFactory = objectFactory;
        }

        /// <summary>
        /// Without a project the first connected server is chosen.
        /// </summary>
        public void Initialize(ProjectDescriptor project)
        {
            Project = project;
            View.AttachPresenter(this);
            // The presenter is attached first because the view's selection handlers call back into
            // it while HandleRefresh fills the lists.
            HandleRefresh();
        }

        public void Show()
        {
            View.ShowDialog();
        }

        public void HandleRefresh()
        {
            // Only connected servers are listed. With none, the server list is empty and
            // FirstOrDefault gives null.
            var servers = ServerRepository.GetConnectedServers().Select(server => server.ServerDescriptor).ToList();
            View.DataSource = servers;
            // Setting the selection makes the view refill the project list through GetProjects.
            View.SelectServer(Project != null ? Project.Server : servers.FirstOrDefault());
            if (Project == null) return;

            View.SelectProject(Project);
            // Called before Project.Configuration is read on the next line. Its return value is
            // not used.
            UserSettingsService.GetProjectConfiguration(Project);
            // The types are fetched from the server again instead of read from the view. When no
            // type matches the stored default name, nothing is chosen and Create stays disabled.
            var type = GetWorkItemTypes(Project).FirstOrDefault(t => t.Name == Project.Configuration.DefaultWorkItemType);
            if (type != null)
                View.SelectWorkItemType(type);
        }

        public void HandleSelectedTypeChanged()
        {
            // Create is enabled only while a type is chosen. Clearing the type list turns it off
            // again.
            View.EnableCreate = View.GetSelectedType() != null;
        }

        public void HandleCreate()
        {
            var type = View.GetSelectedType();
            var server = View.GetSelectedServer();
            // Pressing Enter goes through here too, so nothing is chosen means nothing happens.
            if (type == null || server == null) return;

            // The descriptor is built from the type's project and the selected server, not from
            // Project. That way the default is saved for the project actually chosen in the
            // dialog.
            var project = new ProjectDescriptor(type.Project.Name, server);
            UserSettingsService.GetProjectConfiguration(project);
            project.Configuration.DefaultWorkItemType = type.Name;
            UserSettingsService.SaveProjectConfiguration(project);

            // A fresh presenter is taken for each new item, so each one gets its own tab.
            var presenter = ObjectFactory.GetInstance<IStandaloneWorkItemPresenter>();
            presenter.Initialize(type.NewWorkItem(), server);
            TabsService.OpenTab(presenter);
            View.Close();
        }

        public List<ProjectDescriptor> GetProjects(ServerDescriptor server)
        {
            // Called by the view each time the server choice changes.
            return ServerRepository.GetServer(server).GetProjects();
        }

        public List<WorkItemType> GetWorkItemTypes(ProjectDescriptor project)
        {
            return ServerRepository.GetServer(project.Server).GetWorkItemTypes(project);
        }
    }
}
