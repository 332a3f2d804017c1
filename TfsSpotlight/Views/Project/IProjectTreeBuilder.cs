/*
 * Turns a project into an array of tree nodes, the form that IProjectView.AddQueries takes.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Project
{
    [PluginFamily("ProjectTreeBuilder")]
    [Author("Jan Nowak")]
    public interface IProjectTreeBuilder
    {
        TreeNode[] Build(ProjectDescriptor project);
    }
}
