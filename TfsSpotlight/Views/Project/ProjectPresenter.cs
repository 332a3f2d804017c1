/*
 * Turns a project descriptor into a node of the servers tree. Initialize sets the view's caption
 * and Tag, attaches the project context menu and adds the queries and build types that the tree
 * builder makes from the descriptor. It then returns the same view for the caller to place.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Project
{
    /// <summary>
    /// Fills a project node: its name, its descriptor in Tag, its context menu and its queries and
    /// build types.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("ProjectPresenter")]
    public class ProjectPresenter : IProjectPresenter
    {
        private IProjectView View { get; set; }
        private IProjectTreeBuilder TreeBuilder { get; set; }
        private IMenuService MenuService { get; set; }

        public ProjectPresenter(IProjectView view, IProjectTreeBuilder treeBuilder, IMenuService menuService)
        {
            View = view;
            TreeBuilder = treeBuilder;
            MenuService = menuService;
        }

        public IProjectView Initialize(ProjectDescriptor project)
        {
            View.AttachPresenter(this);
            View.Text = project.Name;
            // The descriptor kept in Tag is what the servers tree's selection getters find when
            // they walk up from a query or build node below it.
            View.Tag = project;
            View.ContextMenuStrip = MenuService.GetContextMenu("contextMenu://project");
            View.AddQueries(TreeBuilder.Build(project));
            return View;
        }
    }
}
