/*
 * Side panel contract. Visibility, collapsed state, caption, width and icon are properties;
 * SetContent hosts a control, Toggle switches it, and ConfigureToolStrip gives a fluent tool strip
 * setup.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Expressions;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    public interface ISideBar
    {
        bool Visible { get; set; }

        bool Collapsed { get; set; }

        string Text { get; set; }

        int Width { get; set; }

        Image Icon { get; set; }

        void SetContent(Control control);

        void Toggle();

        IToolStripConfigurationExpression ConfigureToolStrip();
    }
}
