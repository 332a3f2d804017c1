/*
 * Wraps a ToolStrip so its items and visibility can be changed from any thread. Each member runs
 * its work through the ControlInvoker kept in ToolStripInvoker, which other code can also use to
 * reach the strip's thread.
 */
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    /// <summary>
    /// Wraps a ToolStrip so every change goes through its UI thread.
    /// </summary>
    public class ToolStripProxy : IToolStrip
    {
        #region Fields

        private readonly ToolStrip _toolStrip;

        #endregion Fields

        #region Constructors

        public ToolStripProxy(ToolStrip toolStrip)
        {
            _toolStrip = toolStrip;
            ToolStripInvoker = new ControlInvoker(toolStrip);
        }

        #endregion Constructors

        #region Implementation of IToolStrip

        public void Clear()
        {
            // Only removes the items from the strip. Lists elsewhere that hold them, such as a
            // command's MenuItems, keep them.
            ToolStripInvoker.RunInControlsThread(() => _toolStrip.Items.Clear());
        }

        public bool Visible
        {
            get { return ToolStripInvoker.RunAndReturnInControlsThread(() => _toolStrip.Visible); }
            set { ToolStripInvoker.RunInControlsThread(() => _toolStrip.Visible = value); }
        }

        public ControlInvoker ToolStripInvoker { get; private set; }

        /// <summary>
        /// Adds the command's button and remembers this strip in the configuration.
        /// </summary>
        public void Add(CommandConfiguration commandConfiguration)
        {
            // ToToolStripItem builds the item on the calling thread; only adding it to the strip
            // is marshalled.
            Add(commandConfiguration.ToToolStripItem());
            // The configuration's ToolStrip is set only after its item has been added here.
            commandConfiguration.ToolStrip = this;
        }

        public void Add(ToolStripItem item)
        {
            ToolStripInvoker.RunInControlsThread(() => _toolStrip.Items.Add(item));
        }

        #endregion Implementation of IToolStrip
    }
}
