namespace Lorlatra.TfsSpotlight.Shell.Services
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Lorlatra.Common;
    using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
    using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

    /// <summary>
    /// konfiguracja polecenia
    /// </summary>
    [Author("Jane Doe")]
    public class CommandConfiguration
    {
        /// <summary>
        /// Toolstrip items whose Enabled state follows this command.
        /// </summary>
        private readonly List<ToolStripItem> _menuItems;

        public List<ToolStripItem> MenuItems
        {
            get { return _menuItems; }
        }

        private readonly List<CommandActivator> _activators; 

        public List<CommandActivator> Activators
        {
            get
            {
                return _activators;
            }
        }

        public string CommandName
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Text of its tool strip button and context menu item; a command without one is run by
        /// code or shortcut only.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        public Image Image
        {
            get;
            set;
        }

        /// <summary>
        /// The tool strip its button was put on, if any.
        /// </summary>
        public IToolStrip ToolStrip
        {
            get;
            set;
        }

        /// <summary>
        /// Runs the command when one of its items is clicked.
        /// </summary>
        public IMenuService MenuService
        {
            get;
            set;
        }

        public Keys Shortcut
        {
            get;
            set;
        }

        public bool AlwaysActive
        {
            get;
            set;
        }

        /// <summary>
        /// czy polecenie ma byæ wykonywane w nowym w¹tku
        /// </summary>
        public bool RunAsynchronously
        {
            get;
            set;
        }

        public CommandConfiguration(string commandName)
        {
            CommandName = commandName;
            
            _menuItems = new List<ToolStripItem>();
            
            _activators = new List<CommandActivator>();

            Shortcut = Keys.None;
            
            AlwaysActive = false;

            RunAsynchronously = false;
        }

        /// <summary>
        /// A new button showing the name and image; a click runs the command, and the button
        /// follows the command's enabled state.
        /// </summary>
        public ToolStripItem ToToolStripItem()
        {
            var button = new ToolStripButton(Name, Image) { Name = CommandName, ToolTipText = Name, Enabled = IsActive };

            button.Click += (sender, e) => MenuService.RunCommand(CommandName);
            MenuItems.Add(button);

            return button;
        }

        /// <summary>
        /// Enabled when AlwaysActive is set; otherwise needs at least one activator, and every
        /// activator of one context key must return true. Each context (say, each open tab) has
        /// its own activators, so an inactive or closed tab does not veto the active one.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (AlwaysActive)
                {
                    return true;
                }
                
                if (_activators.Count == 0)
                {
                    return false;
                }

                // Copies: presenters register activators on the UI thread while others invalidate.
                foreach (var key in _activators.ToArray().Select(activator => activator.Key).Distinct())
                {
                    if (CheckIfActive(key))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public void Invalidate()
        {
            var enabled = IsActive;

            UpdateMenuItems(enabled);
        }

        /// <summary>
        /// Items owned by a control on another thread are updated through Invoke on their owner;
        /// an item with no owner, or a disposed one, is set directly.
        /// </summary>
        private void UpdateMenuItems(bool enabled)
        {
            foreach (var item in MenuItems)
            {
                // An item not (or no longer) on a tool strip is set directly.
                if (item.Owner == null || item.Owner.IsDisposed)
                {
                    item.Enabled = enabled;
                    continue;
                }

                // Captures the current item for the lambda passed to Invoke.
                var currentItem = item;

                if (item.Owner.InvokeRequired)
                {
                    item.Owner.Invoke((Action)(() => currentItem.Enabled = enabled));
                }
                else
                {
                    item.Enabled = enabled;
                }
            }
        }

        public void Invalidate(object key)
        {
            var enabled = CheckIfActive(key);

            UpdateMenuItems(enabled);
        }

        /// <summary>
        /// Like IsActive but only the activators registered under key are evaluated; no activator
        /// for key means disabled unless AlwaysActive.
        /// </summary>
        private bool CheckIfActive(object key)
        {
            if (AlwaysActive)
            {
                return true;
            }
            
            // Keys are compared by reference.
            var activator = _activators.Find((a) => (a.Key == key));
            
            if (activator == null)
            {
                return false;
            }

            foreach (var commandActivator in Activators.ToArray())
            {
                if (commandActivator.Key == key)
                {
                    if (!commandActivator.Activator.Invoke())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public void Disable()
        {
            UpdateMenuItems(false);
        }
    }
}
