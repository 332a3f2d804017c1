/*
 * Singleton StructureMap registry of CommandConfiguration entries: Add stores one, the indexer
 * finds one by command name, Contains tests a name, RegisteredCommands enumerates them.
 */
using System.Collections.Generic;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [PluginFamily("MenuState", Scope = InstanceScope.Singleton)]
    public interface IMenuState
    {
        IEnumerable<CommandConfiguration> RegisteredCommands { get; }

        CommandConfiguration this[string command] { get; }

        void Add(CommandConfiguration commandConfiguration);

        bool Contains(string commandName);
    }
}
