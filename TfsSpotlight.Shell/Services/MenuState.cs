/*
 * Keeps the shell's command table: each command name maps to its configuration, the tool strip
 * items that show it, an optional keyboard shortcut and an enabled flag. A command must be added,
 * through Add or AddCommand, before items can be registered for it, because RegisterCommand
 * indexes the per-name dictionary directly. Enabling or disabling updates the flag and every
 * registered item, marshalling onto the thread that owns each item's tool strip when needed.
 * Activators grouped under a caller-chosen key let a caller re-evaluate or disable a whole set of
 * commands at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [Author("Sample Author")]
    [Pluggable("MenuState")]
    public class MenuState : IMenuState
    {
        /// <summary>
        /// The registered command configurations, by command name, in registration order.
        /// </summary>
        private readonly Dictionary<string, CommandConfiguration> _commands = new Dictionary<string, CommandConfiguration>();

        /// <summary>
        /// Tool strip items per command name; a key here marks the command as added, which is what
        /// AddCommand and SetEnabled test.
        /// </summary>
        private readonly Dictionary<string, List<ToolStripItem>> _menuAssociations;
        /// <summary>
        /// Shortcut to command name; the first command registered for a key keeps it.
        /// </summary>
        private readonly Dictionary<Keys, string> _menuShortcuts;
        /// <summary>
        /// Enabled flag per added command, read by GetCommandByShortcut.
        /// </summary>
        private readonly Dictionary<string, bool> _commandState;
        /// <summary>
        /// Activators grouped by caller-chosen key, in registration order, for InvalidateCommands
        /// and DisableCommands.
        /// </summary>
        private readonly Dictionary<object, List<CommandActivator>> _commandActivators;

        public MenuState()
        {
            _menuAssociations = new Dictionary<string, List<ToolStripItem>>();
            _menuShortcuts = new Dictionary<Keys, string>();
            _commandState = new Dictionary<string, bool>();
            _commandActivators = new Dictionary<object, List<CommandActivator>>();
        }

        public IEnumerable<CommandConfiguration> RegisteredCommands
        {
            get { return _commands.Values; }
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException; check with Contains first.
        /// </summary>
        public CommandConfiguration this[string command]
        {
            get { return _commands[command]; }
        }

        /// <summary>
        /// Also adds the command (and its shortcut) to the associations below; a name can be added
        /// once.
        /// </summary>
        public void Add(CommandConfiguration commandConfiguration)
        {
            // Runs first so a duplicate name throws before the shortcut or configuration is
            // stored; a name already added through AddCommand alone also throws here.
            AddCommand(commandConfiguration.CommandName);

            if (commandConfiguration.Shortcut != Keys.None)
                RegisterShortcut(commandConfiguration.CommandName, commandConfiguration.Shortcut);

            _commands.Add(commandConfiguration.CommandName, commandConfiguration);
        }

        public bool Contains(string commandName)
        {
            return _commands.ContainsKey(commandName);
        }

        public void AddCommand(string commandName)
        {
            if (_menuAssociations.ContainsKey(commandName))
                throw new InvalidOperationException("Command already added!"); 

            _menuAssociations.Add(commandName, new List<ToolStripItem>());
            _commandState.Add(commandName,false); // by default the command is disabled
        }

        public void RegisterCommand(string commandName, ToolStripItem menuItem)
        {
            // Throws KeyNotFoundException unless the command was added first; the same item
            // registered twice is kept once.
            List<ToolStripItem> list = _menuAssociations[commandName];
            if (list.Contains(menuItem))
                return;

            list.Add(menuItem);
        }

        public void RegisterShortcut(string commandName, Keys shortcut)
        {
            // A key already taken stays with its first command, so a later command with the same
            // shortcut silently gets none.
            if (_menuShortcuts.ContainsKey(shortcut))
                return;

            _menuShortcuts.Add(shortcut, commandName);
        }

        public string GetCommandByShortcut(Keys shortcut)
        {
            if(_menuShortcuts.ContainsKey(shortcut))
            {
                string command = _menuShortcuts[shortcut];
                // The name comes back only while the command is enabled, so a shortcut for a
                // disabled command yields an empty string, just as an unknown key does.
                if(_commandState[command])
                    return command;

                return string.Empty;
            }

            return string.Empty;
        }

        public void EnableCommand(string commandName)
        {
            SetEnabled(commandName, true);
        }

        public void DisableCommand(string commandName)
        {
            SetEnabled(commandName, false);
        }

        private void SetEnabled(string commandName, bool enabled)
        {
            // Names never added are ignored, so enabling or disabling an unknown command does
            // nothing.
            if (!_menuAssociations.ContainsKey(commandName))
                return;

            _commandState[commandName] = enabled;
            foreach (ToolStripItem item in _menuAssociations[commandName])
            {
                // Invoke runs the assignment synchronously on the thread that owns the tool strip;
                // currentItem is the item that delegate sets.
                if (item.Owner.InvokeRequired)
                {
                    ToolStripItem currentItem = item;
                    item.Owner.Invoke((MethodInvoker) (() => currentItem.Enabled = enabled));
                }
                else
                {
                    item.Enabled = enabled;
                }
            }
        }

        public void RegisterCommandActivator(object key, string commandName, Func<bool> activator)
        {  
            // The same command can be registered more than once under a key; each entry is kept.
            if (!_commandActivators.ContainsKey(key))
            {
                _commandActivators.Add(key,new List<CommandActivator>());
            }

            _commandActivators[key].Add(new CommandActivator(commandName,activator));
        }

        public void InvalidateCommands(object key)
        {
            if(!_commandActivators.ContainsKey(key)) return;

            foreach (CommandActivator commandActivator in _commandActivators[key])
            {
                // Each activator is called now and its result sets the command; if a command
                // appears twice under the key, the later entry decides. Example: an activator
                // returning true enables the command and its items, after which its shortcut
                // resolves through GetCommandByShortcut.
                SetEnabled(commandActivator.CommandName, commandActivator.Activator.Invoke());
            }
        }

        public void DisableCommands(object key)
        {
            if (!_commandActivators.ContainsKey(key)) return;

            foreach (CommandActivator commandActivator in _commandActivators[key])
            {
                // Activators are not called here; every command listed under the key is simply
                // disabled.
                SetEnabled(commandActivator.CommandName, false);
            }
        }
    }
}
