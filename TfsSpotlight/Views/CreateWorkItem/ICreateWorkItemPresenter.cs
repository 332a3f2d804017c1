using System.Collections.Generic;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.CreateWorkItem
{
    /// <summary>
    /// Drives the create dialog; Initialize with a project before Show.
    /// </summary>
    [PluginFamily("CreateWorkItemPresenter")]
    [Author("Jan Nowak")]
    public interface ICreateWorkItemPresenter
    {
        /// <summary>
        /// The project preselects server, project and type in the dialog.
        /// </summary>
        void Initialize(ProjectDescriptor project);
        void Show();
        void HandleCreate();
        void HandleSelectedTypeChanged();
        void HandleRefresh();
        /// <summary>
        /// The view fills its project and type lists from these as the selection changes.
        /// </summary>
        List<ProjectDescriptor> GetProjects(ServerDescriptor server);
        List<WorkItemType> GetWorkItemTypes(ProjectDescriptor project);
    }
}
