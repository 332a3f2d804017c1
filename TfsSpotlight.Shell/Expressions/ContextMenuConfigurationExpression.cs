using System;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    /// <summary>
    /// Hands each command name to the add action, which refuses an unregistered one.
    /// </summary>
    internal class ContextMenuConfigurationExpression : IContextMenuConfiguretionExpression
    {
        private readonly Action<string> _add;

        public ContextMenuConfigurationExpression(Action<string> add)
        {
            _add = add;
        }

        public IContextMenuConfiguretionExpression Command(string commandName)
        {
            _add(commandName);
            return this;
        }
    }
}
