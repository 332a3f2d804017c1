/*
 * A project node's view that takes query tree nodes. AttachPresenter takes the concrete
 * ProjectPresenter class, not IProjectPresenter, and Tag can only be set.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Project
{
    [PluginFamily("ProjectView")]
    [Author("Jan Nowak")]
    public interface IProjectView
    {
        string Text { get; set; }
        ContextMenuStrip ContextMenuStrip { get; set; }
        object Tag { set; }

        void AttachPresenter(ProjectPresenter presenter);
        void AddQueries(TreeNode[] queries);
    }
}
