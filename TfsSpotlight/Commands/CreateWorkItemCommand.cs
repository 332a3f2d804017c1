/*
 * Picks the project for a new work item from the Servers tree selection, falling back to the
 * active tab's project. It then takes a fresh create presenter from the container, initializes it
 * with that project and shows it.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.CreateWorkItem;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Shows the create dialog for the project selected in the Servers tree or, failing that, the
    /// active tab's project.
    /// </summary>
    [Pluggable("cmd://application/create")]
    [Author("Jan Nowak")]
    public class CreateWorkItemCommand : ICommand
    {
        private IServersPresenter ServersPresenter { get; set; }
        private ITabsService TabsService { get; set; }

        public CreateWorkItemCommand(IServersPresenter serversPresenter, ITabsService tabsService)
        {
            ServersPresenter = serversPresenter;
            TabsService = tabsService;
        }

        public void Execute()
        {
            var project = ServersPresenter.GetSelectedProject();
            var projectInfo = TabsService.GetActiveTab<IProjectInfo>();
            // The tree selection wins, and the tab's project is used only when nothing is selected
            // there. When neither gives a project, the dialog is still shown, initialized with
            // null.
            if (project == null && projectInfo != null)
                project = projectInfo.Project;

            var presenter = ObjectFactory.GetInstance<ICreateWorkItemPresenter>();
            presenter.Initialize(project);
            presenter.Show();
        }
    }
}
