namespace Lorlatra.TfsSpotlight.Data
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Lorlatra.Common;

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

            RunAsynchronously = true;
        }

        /// <summary>
        /// Enabled when AlwaysActive is set; otherwise needs at least one activator and every
        /// activator must return true.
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

                foreach (var activator in Activators)
                {
                    if (!activator.Activator.Invoke())
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public void Invalidate()
        {
            var enabled = IsActive;

            UpdateMenuItems(enabled);
        }

        /// <summary>
        /// Items owned by a control on another thread are updated through Invoke on their owner;
        /// item.Owner must be non-null.
        /// </summary>
        private void UpdateMenuItems(bool enabled)
        {
            foreach (var item in MenuItems)
            {
                Action action = null;
                // Captures the current item for the lambda passed to Invoke.
                var items = item;

                if (item.Owner.InvokeRequired)
                {
                    item.Owner.Invoke(action = () => items.Enabled = enabled);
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

            foreach (var commandActivator in Activators)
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
