/*
 * Builds a project's view; Initialize returns the IProjectView that IServerView.AddProject
 * accepts.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Project
{
    [PluginFamily("ProjectPresenter")]
    [Author("Jan Nowak")]
    public interface IProjectPresenter
    {
        IProjectView Initialize(ProjectDescriptor project);
    }
}
