/*
 * Exposes a BSE collapsible panel as a side bar that any thread can drive. Every property and
 * method goes through a ControlInvoker on the panel, so reads block for the panel's value and
 * writes block until they are applied. The panel's tool strip is wrapped in its own
 * ToolStripProxy. ConfigureToolStrip hands that proxy, together with the menu state from the
 * StructureMap container, to a new configuration expression.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Expressions;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    /// <summary>
    /// A collapsible BSE panel with its own tool strip and the splitter beside it, used through
    /// the panel's UI thread.
    /// </summary>
    public class SideBarProxy : ISideBar
    {
        #region Fields

        private readonly BSE.Windows.Forms.Panel _panel;
        private readonly Control _splitter;
        private readonly IToolStrip _toolStrip;
        private readonly ControlInvoker _panelInvoker;

        #endregion Fields

        #region Constructors

        public SideBarProxy(BSE.Windows.Forms.Panel panel, ToolStrip toolStrip, Control splitter)
        {
            _panel = panel;
            _splitter = splitter;
            // The tool strip gets its own proxy and invoker, bound to the strip rather than to the
            // panel.
            _toolStrip = new ToolStripProxy(toolStrip);
            _panelInvoker = new ControlInvoker(panel);
        }

        #endregion Constructors

        #region Implementation of ISideBar

        /// <summary>
        /// The splitter shows and hides with the panel.
        /// </summary>
        public bool Visible
        {
            get { return _panelInvoker.RunAndReturnInControlsThread(() => _panel.Visible); }
            set
            {
                _panelInvoker.RunInControlsThread(() =>
                {
                    _panel.Visible = value;
                    _splitter.Visible = value;
                });
            }
        }

        public bool Collapsed
        {
            // Collapsed is the panel's Expand flag inverted: setting Collapsed to true sets Expand
            // to false.
            get { return _panelInvoker.RunAndReturnInControlsThread(() => !_panel.Expand); }
            set { _panelInvoker.RunInControlsThread(() => _panel.Expand = !value); }
        }

        public string Text
        {
            get { return _panelInvoker.RunAndReturnInControlsThread(() => _panel.Text); }
            set { _panelInvoker.RunInControlsThread(() => _panel.Text = value); }
        }

        public int Width
        {
            get { return _panelInvoker.RunAndReturnInControlsThread(() => _panel.Width); }
            set { _panelInvoker.RunInControlsThread(() => _panel.Width = value); }
        }

        public Image Icon
        {
            get { return _panelInvoker.RunAndReturnInControlsThread(() => _panel.Image); }
            set { _panelInvoker.RunInControlsThread(() => _panel.Image = value); }
        }

        public void SetContent(Control control)
        {
            _panelInvoker.RunInControlsThread(() =>
            {
                // Fill docking plus BringToFront make the new control take the space left by
                // controls already docked in the panel. Earlier content is not removed.
                control.Dock = DockStyle.Fill;
                _panel.Controls.Add(control);
                control.BringToFront();
            });
        }

        /// <summary>
        /// Shows a hidden side bar and hides a shown one.
        /// </summary>
        public void Toggle()
        {
            // Reads the panel directly but sets through the Visible property so the splitter
            // follows. The nested invoker call runs directly, because this code already runs on
            // the panel's thread.
            _panelInvoker.RunInControlsThread(() => Visible = !_panel.Visible);
        }

        /// <summary>
        /// Clears the side bar's tool strip and lays it out anew from the registered commands.
        /// </summary>
        public IToolStripConfigurationExpression ConfigureToolStrip()
        {
            // Each call makes a new expression. The menu state comes from ObjectFactory rather
            // than from the constructor.
            return new ToolStripConfigurationExpression(ObjectFactory.GetInstance<IMenuState>(), _toolStrip);
        }

        #endregion Implementation of ISideBar
    }
}
