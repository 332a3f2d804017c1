namespace Lorlatra.TfsSpotlight.Shell.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using StructureMap;

    using Lorlatra.Common;
    using Lorlatra.TfsSpotlight.Shell.Exceptions;
    using Lorlatra.TfsSpotlight.Shell.Expressions;
    using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
    using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

    /// <summary>
    /// serwis poœredniczy pomiêdzy presenterami a poleceniami 
    /// tylko presenter operuj¹c na IMenuService mo¿e wygaszaæ lub odœwie¿aæ polecenia.
    /// </summary>
    [Author("Jane Doe")]
    [Pluggable("ShellMenuService")]
    public class MenuService : IMenuService
    {
        /// <summary>
        /// One configuration per command name, shared by every caller that asks for that name; the
        /// menu state is the registry shared with the tool strip expressions.
        /// </summary>
        private readonly IMenuState _commands;

        private readonly IToolStrip _toolStrip;
        private readonly IAsyncService _asyncService;

        /// <summary>
        /// The command names of each context menu, in the order they were configured.
        /// </summary>
        private readonly Dictionary<string, List<string>> _contextMenus;

        /// <summary>
        /// Maps each presenter key to the commands it registered activators for, so that key's
        /// commands can be refreshed or disabled together.
        /// </summary>
        private readonly Dictionary<object, List<CommandConfiguration>> _bindings; 

        /// <summary>
        /// The tool strip is the main one that ConfigureToolStrip and ConfigureCustomToolStrip
        /// fill.
        /// </summary>
        public MenuService(IMenuState menuState, IToolStrip toolStrip, IAsyncService asyncService)
        {
            _commands = menuState;
            _toolStrip = toolStrip;
            _asyncService = asyncService;

            _bindings = new Dictionary<object, List<CommandConfiguration>>();
            _contextMenus = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Never returns null: an unknown name gets a fresh configuration that is stored for later
        /// calls.
        /// </summary>
        public CommandConfiguration GetCommandConfiguration(string commandName)
        {
            if (_commands.Contains(commandName))
            {
                return _commands[commandName];
            }

            var commandConfiguration = new CommandConfiguration(commandName) { MenuService = this };

            _commands.Add(commandConfiguration);
            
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
            
            if (!_commands.Contains(commandName))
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
            if (!_commands.Contains(commandName))
            {
                return;
            }

            _commands[commandName].Invalidate();
        }

        public void InvalidateCommands()
        {
            foreach (var command in _commands.RegisteredCommands)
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
        /// Returns the first command with that shortcut, or an empty string when none matches;
        /// Keys.None (a command without a shortcut) never matches.
        /// </summary>
        public string GetCommandNameByShortcut(Keys shortcut)
        {
            foreach (var command in _commands.RegisteredCommands)
            {
                if (shortcut != Keys.None && command.Shortcut == shortcut)
                {
                    return command.CommandName;
                }
            }

            return string.Empty;
        }
    

        /// <summary>
        /// The command is registered on Commit; a name can be registered once.
        /// </summary>
        public ICommandConfigurationExpression RegisterCommand(string command)
        {
            return new CommandConfigurationExpression(new CommandConfiguration(command) { MenuService = this }, _commands);
        }

        /// <summary>
        /// On Commit the activator is bound to its context key as RegisterCommandActivator(key,
        /// command, activator) does.
        /// </summary>
        public IActivatorConfigurationExpression RegisterCommandActivator(string command)
        {
            return new ActivatorConfigurationExpression((key, activator) => RegisterCommandActivator(key, command, activator));
        }

        /// <summary>
        /// Runs the command only when it is active. The command comes from the container by its
        /// name, on the caller's thread; a command registered Asynchronous is executed on a pool
        /// thread, any other on the caller's.
        /// </summary>
        public void RunCommand(string command)
        {
            var commandConfiguration = GetRegistered(command);

            if (!commandConfiguration.IsActive)
            {
                return;
            }

            ICommand instance;

            try
            {
                instance = ObjectFactory.GetNamedInstance<ICommand>(command);
            }
            catch (Exception exception)
            {
                throw new MenuConfigurationException(string.Format("The command '{0}' could not be created.", command), exception);
            }

            if (commandConfiguration.RunAsynchronously)
            {
                _asyncService.QueueInPool(instance.Execute);
            }
            else
            {
                instance.Execute();
            }
        }

        /// <summary>
        /// Clears the main tool strip and lays it out anew.
        /// </summary>
        public IToolStripConfigurationExpression ConfigureToolStrip()
        {
            return new ToolStripConfigurationExpression(_commands, _toolStrip);
        }

        /// <summary>
        /// The items are added to the main tool strip and follow the command's enabled state.
        /// </summary>
        public ICustomToolStripConfigurationExpression ConfigureCustomToolStrip(string command)
        {
            return new CustomToolStripConfigurationExpression(GetRegistered(command), _toolStrip);
        }

        public IContextMenuConfiguretionExpression ConfigureContextMenu(string contextMenuName)
        {
            if (!_contextMenus.ContainsKey(contextMenuName))
            {
                _contextMenus.Add(contextMenuName, new List<string>());
            }

            return new ContextMenuConfigurationExpression(commandName => _contextMenus[contextMenuName].Add(GetRegistered(commandName).CommandName));
        }

        /// <summary>
        /// A new menu on each call, with an item (name and image) per command; an item is enabled
        /// while its command is active (checked again each time the menu opens) and runs it when
        /// clicked.
        /// </summary>
        public ContextMenuStrip GetContextMenu(string contextMenuName)
        {
            // The menu is built on the window's thread, also when a tree is filled by a worker.
            if (_toolStrip.ToolStripInvoker != null)
            {
                return _toolStrip.ToolStripInvoker.RunAndReturnInControlsThread(() => CreateContextMenu(contextMenuName));
            }

            return CreateContextMenu(contextMenuName);
        }

        private ContextMenuStrip CreateContextMenu(string contextMenuName)
        {
            if (!_contextMenus.ContainsKey(contextMenuName))
            {
                throw new MenuConfigurationException(string.Format("There is no '{0}' context menu configured.", contextMenuName));
            }

            var menu = new ContextMenuStrip();

            foreach (var commandName in _contextMenus[contextMenuName])
            {
                var commandConfiguration = _commands[commandName];
                var item = new ToolStripMenuItem(commandConfiguration.Name, commandConfiguration.Image) { Name = commandName, Enabled = commandConfiguration.IsActive };

                item.Click += (sender, e) => RunCommand(commandConfiguration.CommandName);
                menu.Items.Add(item);
            }

            menu.Opening += (sender, e) =>
            {
                foreach (var item in menu.Items.OfType<ToolStripMenuItem>())
                {
                    item.Enabled = _commands[item.Name].IsActive;
                }
            };

            return menu;
        }

        private CommandConfiguration GetRegistered(string command)
        {
            if (!_commands.Contains(command))
            {
                throw new MenuConfigurationException(string.Format("There is no '{0}' command registered.", command));
            }

            return _commands[command];
        }
    }
}
