/*
 * Drives the go-to-work-item box. It exposes the work item id, search string, selected server and
 * project and a server count, and it handles keys, execution and drop-down opening. Its singleton
 * scope means one shared presenter.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Views.GoToWorkItem
{
    [PluginFamily("GoToWorkItemPresenter", Scope = InstanceScope.Singleton)]
    [Author("Jan Nowak")]
    public interface IGoToWorkItemPresenter
    {
        int WorkItemId { get; }
        ServerDescriptor SelectedServer { get; }
        int ServersCount { get; }
        ProjectDescriptor SelectedProject { get; }
        string SearchString { get; }

        void Initialize();
        void Focus();
        void HandleExecute();
        void HandleKeyDown(Keys key);
        void HandleDropDownOpening();
    }
}
