/*
 * Fluent chain returned by IMenuService.ConfigureToolStrip and ISideBar.ConfigureToolStrip. It
 * places commands by name on the left or right, adds separators on either side, and sets the
 * text-image relation and display style of items.
 */
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    public interface IToolStripConfigurationExpression
    {
        IToolStripConfigurationExpression AlignRight(string commandName);

        IToolStripConfigurationExpression AlignLeft(string commandName);

        IToolStripConfigurationExpression AddLeftSeparator();

        IToolStripConfigurationExpression AddRightSeparator();

        IToolStripConfigurationExpression Composition(TextImageRelation composition);

        IToolStripConfigurationExpression Style(ToolStripItemDisplayStyle style);
    }
}
