/*
 * Fills the shell's tool strip through a chain of calls, each returning the same expression.
 * Creating the expression clears the strip. Each command item takes the composition and style
 * current at the moment it is added, so setting them later leaves earlier items unchanged. Command
 * items come from the menu state by name, and the strip is made visible once the first one is
 * added.
 */
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Exceptions;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    internal class ToolStripConfigurationExpression : IToolStripConfigurationExpression
    {
        private readonly IMenuState _state;
        private readonly IToolStrip _toolStrip;
        private TextImageRelation _textImageRelation;
        private ToolStripItemDisplayStyle _displayStyle;        

        public ToolStripConfigurationExpression(IMenuState state, IToolStrip toolStrip)
        {
            _state = state;
            _toolStrip = toolStrip;

            _toolStrip.Clear();

            _textImageRelation = TextImageRelation.ImageAboveText;
            _displayStyle = ToolStripItemDisplayStyle.ImageAndText;
        }

        /// <summary>
        /// Affects only items added after this call; for example,
        /// AlignLeft("A").Composition(ImageBeforeText).AlignLeft("B") leaves A with ImageAboveText
        /// and gives B ImageBeforeText.
        /// </summary>
        public IToolStripConfigurationExpression Composition(TextImageRelation composition)
        {
            _textImageRelation = composition;
            return this;
        }

        public IToolStripConfigurationExpression Style(ToolStripItemDisplayStyle style)
        {
            _displayStyle = style;
            return this;
        }

        public IToolStripConfigurationExpression AlignRight(string commandName)
        {
            AddCommandItem(commandName, ToolStripItemAlignment.Right);
            return this;
        }

        public IToolStripConfigurationExpression AlignLeft(string commandName)
        {
            AddCommandItem(commandName, ToolStripItemAlignment.Left);
            return this;
        }

        /// <summary>
        /// Separators do not make the strip visible; only a command item does.
        /// </summary>
        public IToolStripConfigurationExpression AddLeftSeparator()
        {
            _toolStrip.Add(new ToolStripSeparator { Alignment = ToolStripItemAlignment.Left });
            return this;
        }

        public IToolStripConfigurationExpression AddRightSeparator()
        {
            _toolStrip.Add(new ToolStripSeparator { Alignment = ToolStripItemAlignment.Right });
            return this;
        }

        private void AddCommandItem(string commandName, ToolStripItemAlignment alignment)
        {
            // An unknown command name throws instead of being skipped, so a misspelt name fails
            // while the strip is being configured.
            if (!_state.Contains(commandName))
            {
                throw new MenuConfigurationException(string.Format("There is no '{0}' command registered.", commandName));
            }

            var config = _state[commandName];

            var item = config.ToToolStripItem();

            item.Alignment = alignment;
            item.TextImageRelation = _textImageRelation;
            item.DisplayStyle = _displayStyle;

            _toolStrip.Add(item);
            // Tells the command's configuration which strip now holds its item.
            config.ToolStrip = _toolStrip;
            _toolStrip.Visible = true;
        }
    }
}
