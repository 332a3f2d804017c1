using System;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    /// <summary>
    /// A function deciding whether a command is enabled, registered under a context key (a
    /// command's own activators) or for a command name (the menu state's activators).
    /// </summary>
    public class CommandActivator
    {
        public CommandActivator(object key, Func<bool> activator)
        {
            Key = key;
            Activator = activator;
        }

        public CommandActivator(string commandName, Func<bool> activator)
        {
            CommandName = commandName;
            Activator = activator;
        }

        public object Key { get; private set; }

        public string CommandName { get; private set; }

        public Func<bool> Activator { get; private set; }
    }
}
