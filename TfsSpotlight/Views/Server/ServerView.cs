using System.Linq;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Views.Project;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Server
{
    /// <summary>
    /// Server node of the servers tree: its projects as children, and above them a line of info
    /// while connecting or after an error.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("ServerView")]
    public class ServerView : TreeNode, IServerView
    {
        private readonly TreeNode _infoNode = new TreeNode();

        public IServerPresenter Presenter { get; private set; }

        public void AttachPresenter(IServerPresenter presenter)
        {
            Presenter = presenter;
        }

        ContextMenuStrip IServerView.ContextMenu
        {
            set { ContextMenuStrip = value; }
        }

        public void ShowInfo(string message, ServersNodeIcon icon)
        {
            Run(() =>
                    {
                        _infoNode.Text = _infoNode.ToolTipText = message;
                        _infoNode.ImageIndex = _infoNode.SelectedImageIndex = (int)icon;
                        if (_infoNode.Parent == null)
                            Nodes.Insert(0, _infoNode);
                        Expand();
                    });
        }

        public void HideInfo()
        {
            Run(() => _infoNode.Remove());
        }

        public void ClearProjects()
        {
            Run(() =>
                    {
                        foreach (var node in Nodes.Cast<TreeNode>().Where(n => n != _infoNode).ToList())
                            node.Remove();
                    });
        }

        public void AddProject(IProjectView projectView)
        {
            Run(() =>
                    {
                        Nodes.Add((TreeNode)projectView);
                        Expand();
                    });
        }

        public void SetIcon(ServersNodeIcon icon)
        {
            Run(() => ImageIndex = SelectedImageIndex = (int)icon);
        }

        public void SetText(string name)
        {
            Run(() => Text = name);
        }

        /// <summary>
        /// Posted to the tree's thread when called from another one, so a worker never waits for
        /// the window; a node not yet on a tree is changed directly.
        /// </summary>
        private void Run(MethodInvoker action)
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.BeginInvoke(action);
                return;
            }
            action();
        }
    }
}
