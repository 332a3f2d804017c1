/*
 * A server node in the servers tree. It takes project views, shows info messages and sets its
 * icon, both using ServersNodeIcon, and exposes the attached presenter. The context menu can only
 * be set.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Views.Project;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Server
{
    [Author("Jan Nowak")]
    [PluginFamily("ServerView")]
    public interface IServerView
    {
        void AttachPresenter(IServerPresenter presenter);
        string Text { get; set; }
        string ToolTipText { get; set; }
        IServerPresenter Presenter { get; }
        void ShowInfo(string message, ServersNodeIcon icon);
        void ClearProjects();
        void HideInfo();
        ContextMenuStrip ContextMenu { set; }
        void SetIcon(ServersNodeIcon icon);
        void AddProject(IProjectView projectView);
        void SetText(string name);
    }
}
