/*
 * Singleton command hub of the shell. RegisterCommand starts a fluent configuration for a named
 * command, and RegisterCommandActivator attaches an activator. RunCommand runs a command by name,
 * and GetCommandNameByShortcut maps a key combination back to a name. InvalidateCommands, with or
 * without a key, and DisableCommands act on command state, while the Configure methods and
 * GetContextMenu build tool strips and named context menus.
 */
using System;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Expressions;
using StructureMap;
using StructureMap.Attributes;
using Action = System.Action;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("ShellMenuService", Scope = InstanceScope.Singleton)]
    public interface IMenuService
    {
        ICommandConfigurationExpression RegisterCommand(string command);

        IActivatorConfigurationExpression RegisterCommandActivator(string command);

        void InvalidateCommands(object key);

        void RunCommand(string command);

        void InvalidateCommands();

        void DisableCommands(object key);

        string GetCommandNameByShortcut(Keys shortcut);

        IToolStripConfigurationExpression ConfigureToolStrip();

        ICustomToolStripConfigurationExpression ConfigureCustomToolStrip(string command);

        IContextMenuConfiguretionExpression ConfigureContextMenu(string contextMenuName);

        ContextMenuStrip GetContextMenu(string contextMenuName);
    }
}
