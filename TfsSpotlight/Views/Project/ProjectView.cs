/*
 * A tree node that stands for a project in the servers tree and holds its query nodes as children;
 * it implements IProjectView explicitly, exposing Text and a set-only Tag to its presenter.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Project
{
    [Author("Sample Author")]
    [Pluggable("ProjectView")]
    public class ProjectView : TreeNode, IProjectView
    {
        private ProjectPresenter _presenter;

        public ProjectView()
        {
            // Both indexes use the project image, so the node icon looks the same whether or not
            // it is selected.
            ImageIndex = (int)ServersNodeIcon.Project;
            SelectedImageIndex = (int)ServersNodeIcon.Project;
        }

        string IProjectView.Text
        {
            get { return Text; }
            set { Text = value;  }
        }

        object IProjectView.Tag
        {
            set { Tag = value; }
        }

        /// <summary>
        /// When called off the UI thread of the tree it belongs to, this re-invokes itself on that
        /// thread. A node not yet in a tree has no TreeView and is updated directly. The old child
        /// nodes are replaced by the given ones.
        /// </summary>
        public void AddQueries(TreeNode[] queries)
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new System.Action(() => AddQueries(queries)));
                return;
            }
            Nodes.Clear();
            Nodes.AddRange(queries);
        }

        public void AttachPresenter(ProjectPresenter presenter)
        {
            _presenter = presenter;
        }
    }
}
