namespace Lorlatra.TfsSpotlight.Core.Services
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using StructureMap;

    using TfsSpotlight.Core.Interfaces;

    using TfsSpotlight.Data;

    using Lorlatra.Common;

    /// <summary>
    /// serwis poœredniczy pomiêdzy presenterami a poleceniami 
    /// tylko presenter operuj¹c na IMenuService mo¿e wygaszaæ lub odœwie¿aæ polecenia.
    /// </summary>
    [Author("Jane Doe")]
    [Pluggable("MenuService")]
    public class MenuService : IMenuService
    {
        /// <summary>
        /// One configuration per command name, created lazily and shared by every caller that asks
        /// for that name.
        /// </summary>
        private readonly Dictionary<string, CommandConfiguration> _commands;

        /// <summary>
        /// Maps each presenter key to the commands it registered activators for, so that key's
        /// commands can be refreshed or disabled together.
        /// </summary>
        private readonly Dictionary<object, List<CommandConfiguration>> _bindings; 

        public MenuService()
        {
            _commands = new Dictionary<string, CommandConfiguration>();

            _bindings = new Dictionary<object, List<CommandConfiguration>>();
        }

        /// <summary>
        /// Never returns null: an unknown name gets a fresh configuration that is stored for later
        /// calls.
        /// </summary>
        public CommandConfiguration GetCommandConfiguration(string commandName)
        {
            if (_commands.ContainsKey(commandName))
            {
                return _commands[commandName];
            }

            var commandConfiguration = new CommandConfiguration(commandName);

            _commands.Add(commandName, commandConfiguration);
            
            return commandConfiguration;
        }

        /// <summary>
        /// The key gets an empty binding list even when the command is unknown, so a command must
        /// be obtained through GetCommandConfiguration first or the activator is silently dropped.
        /// </summary>
        public void RegisterCommandActivator(object key, string commandName, Func<bool> activator)
        {
            if (!_bindings.ContainsKey(key))
            {
                _bindings.Add(key, new List<CommandConfiguration>());
            }
            
            if (!_commands.ContainsKey(commandName))
            {
                return;
            }

            var commandConfiguration = _commands[commandName];
            
            // Registering the same key twice adds a second activator and a second binding entry;
            // nothing removes them.
            commandConfiguration.Activators.Add(new CommandActivator(key, activator));
            
            _bindings[key].Add(commandConfiguration);
        }

        public void InvalidateCommand(string commandName)
        {
            if (!_commands.ContainsKey(commandName))
            {
                return;
            }

            _commands[commandName].Invalidate();
        }

        public void InvalidateCommands()
        {
            foreach (var command in _commands.Values)
            {
                command.Invalidate();
            }
        }

        /// <summary>
        /// Re-evaluates only the activators belonging to key, ignoring those of other presenters.
        /// </summary>
        public void InvalidateCommands(object key)
        {
            if (!_bindings.ContainsKey(key))
            {
                return;
            }

            foreach (var command in _bindings[key])
            {
                command.Invalidate(key);
            }
        }
        
        public void DisableCommands(object key)
        {
            if (!_bindings.ContainsKey(key))
            {
                return;
            }

            foreach (var command in _bindings[key])
            {
                command.Disable();
            }
        }

        /// <summary>
        /// Returns the first command with that shortcut, or an empty string when none matches,
        /// including for Keys.None if no command sets a shortcut.
        /// </summary>
        public string GetCommandNameByShortcut(Keys shortcut)
        {
            foreach (var command in _commands.Values)
            {
                if (command.Shortcut == shortcut)
                {
                    return command.CommandName;
                }
            }

            return string.Empty;
        }
    }
}
