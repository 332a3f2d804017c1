/*
 * Builder returned by IMenuService.ConfigureCustomToolStrip that adds a label, text box, split
 * button or separator, returning each created item.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    public interface ICustomToolStripConfigurationExpression
    {
        ToolStripLabel AddLabel(string text);

        ToolStripTextBox AddTextBox();

        ToolStripSplitButton AddDropDownButton(Image image);

        void AddSeparator();
    }
}
