/*
 * Produces the child nodes a project shows in the servers tree. Queries come first, in the
 * project's own order, followed by at most one Builds group. Each context menu is fetched once and
 * shared by every node of its kind.
 */
using System.Linq;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Project
{
    /// <summary>
    /// A node per stored query, then a builds node with a node per build type; each carries its
    /// descriptor in Tag.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("ProjectTreeBuilder")]
    public class ProjectTreeBuilder : IProjectTreeBuilder
    {
        private IMenuService MenuService { get; set; }

        public ProjectTreeBuilder(IMenuService menuService)
        {
            MenuService = menuService;
        }

        public TreeNode[] Build(ProjectDescriptor project)
        {
            var queryMenu = MenuService.GetContextMenu("contextMenu://query");
            // A project with two queries and three build types yields three top nodes: the two
            // queries, then a Builds node holding three children.
            var nodes = project.Queries.Select(q => CreateNode(q.Name, q, ServersNodeIcon.Query, queryMenu)).ToList();

            // A project without build types gets no builds node.
            if (project.Builds.Count > 0)
            {
                var buildMenu = MenuService.GetContextMenu("contextMenu://build");
                // The group node has a null Tag and no context menu, so code that reads Tag must
                // allow for null.
                var builds = CreateNode("Builds", null, ServersNodeIcon.Builds, null);
                builds.Nodes.AddRange(project.Builds.Select(b => CreateNode(b.Name, b, ServersNodeIcon.BuildType, buildMenu)).ToArray());
                nodes.Add(builds);
            }
            return nodes.ToArray();
        }

        private static TreeNode CreateNode(string text, object tag, ServersNodeIcon icon, ContextMenuStrip contextMenu)
        {
            // The enum's numeric value is the image index for both states, so a selected node
            // keeps the same icon.
            return new TreeNode(text, (int)icon, (int)icon) { Tag = tag, ContextMenuStrip = contextMenu };
        }
    }
}
