/*
 * The servers tree view takes server presenters, adds and removes server nodes as TreeNode
 * objects, and returns the selected server, project, query or build. AttachPresenter takes the
 * concrete ServersPresenter, and the singleton scope shares one view.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Views.Server;
using Lorlatra.TfsSpotlight.Views.WorkItemHistory;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Views.Servers
{
    [PluginFamily("ServersView", Scope = InstanceScope.Singleton)]
    [Author("Jan Nowak")]
    public interface IServersView
    {
        void AttachPresenter(ServersPresenter presenter);
        IEnumerable<IServerPresenter> DataSource { set; }
        IServerPresenter GetSelectedServer();
        QueryDescriptor GetSelectedQuery();
        void RemoveServerNode(TreeNode serverNode);
        void AddServerNode(TreeNode serverNode);
        BuildDescriptor GetSelectedBuild();
        ProjectDescriptor GetSelectedProject();
    }
}
