using System.Drawing;
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell
{
    /// <summary>
    /// Window bounds and state and the projects pane's width and expansion, saved between runs
    /// (XmlSerializer needs the parameterless constructor and the public setters).
    /// </summary>
    public class ShellLayoutState
    {
        public ShellLayoutState()
        {
        }

        public ShellLayoutState(Point location, Size size, FormWindowState windowState, int projectsPaneWith, bool projectPaneExpanded)
        {
            Location = location;
            Size = size;
            WindowState = windowState;
            ProjectsPaneWith = projectsPaneWith;
            ProjectPaneExpanded = projectPaneExpanded;
        }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public FormWindowState WindowState { get; set; }

        public int ProjectsPaneWith { get; set; }

        public bool ProjectPaneExpanded { get; set; }
    }
}
