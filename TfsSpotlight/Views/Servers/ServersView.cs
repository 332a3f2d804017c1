/*
 * Hosts the servers tree in a user control whose top-level nodes are the server presenters' views.
 * Tree events are forwarded to the attached presenter, which must be attached before the tree
 * raises any event. Every change to the nodes and every read of the selection goes through the
 * ControlInvoker. The getters find what is selected by walking up from the selected node, either
 * to the root server node or to the nearest node whose Tag holds the requested descriptor type.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Properties;
using Lorlatra.TfsSpotlight.Shell;
using Lorlatra.TfsSpotlight.Views.Server;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Servers
{
    /// <summary>
    /// The tree of servers; each selection getter may be called from any thread.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("ServersView")]
    public class ServersView : UserControl, IServersView
    {
        private readonly TreeView _tree;
        private readonly ControlInvoker _invoker;
        private ServersPresenter _presenter;

        public ServersView()
        {
            // Images in the order of ServersNodeIcon, whose values are their indexes.
            var images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            // Index 0 is a blank 16 by 16 bitmap, and the last two entries are the same image.
            images.Images.AddRange(new Image[]
                                       {
                                           new Bitmap(16, 16), Resources.Connect1, Resources.Server, Resources.Project,
                                           Resources.Query, Resources.Error, Resources.Information, Resources.Warning,
                                           Resources.Reconnect, Resources.BuildType, Resources.BuildType
                                       });

            // HideSelection false keeps the selected node marked while the tree lacks focus, and
            // ShowNodeToolTips lets a server node show its URL as a tooltip.
            _tree = new TreeView { Dock = DockStyle.Fill, ImageList = images, HideSelection = false, ShowNodeToolTips = true };
            // Any selection change re-evaluates the commands, since their activators read the
            // selection.
            _tree.AfterSelect += (sender, e) => _presenter.InvalidateHandledCommands();
            _tree.NodeMouseDoubleClick += (sender, e) =>
                                              {
                                                  // Only query nodes react; double clicks on server,
                                                  // project or build nodes do nothing here.
                                                  if (e.Node.Tag is QueryDescriptor)
                                                      _presenter.HandleRunQuery();
                                              };
            // The node under the mouse is selected before its context menu shows, so the menu's
            // commands act on it.
            _tree.MouseDown += (sender, e) =>
                                   {
                                       var node = _tree.GetNodeAt(e.Location);
                                       // Only the right button changes the selection this way, and
                                       // a click on empty space selects nothing.
                                       if (e.Button == MouseButtons.Right && node != null)
                                           _tree.SelectedNode = node;
                                   };
            Controls.Add(_tree);
            _invoker = new ControlInvoker(this);
        }

        public void AttachPresenter(ServersPresenter presenter)
        {
            _presenter = presenter;
        }

        public IEnumerable<IServerPresenter> DataSource
        {
            set
            {
                _invoker.RunInControlsThread(() =>
                                                 {
                                                     // Clears before adding, so setting DataSource again
                                                     // replaces the tree rather than appending to it.
                                                     _tree.Nodes.Clear();
                                                     foreach (var server in value)
                                                         _tree.Nodes.Add((TreeNode)server.View);
                                                 });
            }
        }

        public IServerPresenter GetSelectedServer()
        {
            return _invoker.RunAndReturnInControlsThread(() =>
                                                             {
                                                                 var node = _tree.SelectedNode;
                                                                 // Walks to the root, so a project or query node
                                                                 // below a server still yields that server.
                                                                 while (node != null && node.Parent != null)
                                                                     node = node.Parent;
                                                                 // A root that is not an IServerView gives null.
                                                                 var server = node as IServerView;
                                                                 return server == null ? null : server.Presenter;
                                                             });
        }

        public QueryDescriptor GetSelectedQuery()
        {
            return GetSelected<QueryDescriptor>();
        }

        public BuildDescriptor GetSelectedBuild()
        {
            return GetSelected<BuildDescriptor>();
        }

        /// <summary>
        /// The project of the selected node or of the node above it.
        /// </summary>
        public ProjectDescriptor GetSelectedProject()
        {
            return GetSelected<ProjectDescriptor>();
        }

        public void RemoveServerNode(TreeNode serverNode)
        {
            _invoker.RunInControlsThread(() => _tree.Nodes.Remove(serverNode));
        }

        public void AddServerNode(TreeNode serverNode)
        {
            _invoker.RunInControlsThread(() => _tree.Nodes.Add(serverNode));
        }

        /// <summary>
        /// The descriptor in Tag of the selected node or of the nearest node above it that has one.
        /// </summary>
        private T GetSelected<T>() where T : class
        {
            return _invoker.RunAndReturnInControlsThread(() =>
                                                             {
                                                                 var node = _tree.SelectedNode;
                                                                 // With a query node selected, asking for a
                                                                 // ProjectDescriptor passes over the query's Tag and
                                                                 // stops at the project node above it; with nothing
                                                                 // selected the result is null.
                                                                 while (node != null && !(node.Tag is T))
                                                                     node = node.Parent;
                                                                 return node == null ? null : (T)node.Tag;
                                                             });
        }
    }
}
