/*
 * Puts hand-made items (labels, text boxes, split buttons and separators) onto a tool strip on
 * behalf of one command. Each public method creates its item and passes it to the shared Add. Add
 * gives the item the command's current enabled state, records it in the command's MenuItems and
 * places it on the strip.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    /// <summary>
    /// Adds items to a tool strip, each registered to the command so it follows the command's
    /// enabled state.
    /// </summary>
    internal class CustomToolStripConfigurationExpression : ICustomToolStripConfigurationExpression
    {
        private readonly CommandConfiguration _configuration;
        private readonly IToolStrip _toolStrip;

        public CustomToolStripConfigurationExpression(CommandConfiguration configuration, IToolStrip toolStrip)
        {
            _configuration = configuration;
            _toolStrip = toolStrip;
        }

        public ToolStripLabel AddLabel(string text)
        {
            return Add(new ToolStripLabel(text));
        }

        public ToolStripTextBox AddTextBox()
        {
            return Add(new ToolStripTextBox());
        }

        public ToolStripSplitButton AddDropDownButton(Image image)
        {
            // The split button shows only its image, with no text.
            return Add(new ToolStripSplitButton(image) { DisplayStyle = ToolStripItemDisplayStyle.Image });
        }

        public void AddSeparator()
        {
            Add(new ToolStripSeparator());
        }

        private T Add<T>(T item) where T : ToolStripItem
        {
            // The item starts with whatever IsActive is at the moment it is added.
            item.Enabled = _configuration.IsActive;
            _configuration.MenuItems.Add(item);
            _toolStrip.Add(item);
            // Adding any item makes the strip visible, even when that item is a separator alone.
            _toolStrip.Visible = true;

            return item;
        }
    }
}
