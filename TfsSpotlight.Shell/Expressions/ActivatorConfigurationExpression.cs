using System;
using Lorlatra.TfsSpotlight.Shell.Exceptions;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    /// <summary>
    /// Collects a context key and an activator; Commit hands both to the register action.
    /// </summary>
    internal class ActivatorConfigurationExpression : IActivatorConfigurationExpression
    {
        private readonly Action<object, Func<bool>> _register;
        private object _context;
        private Func<bool> _activator;

        public ActivatorConfigurationExpression(Action<object, Func<bool>> register)
        {
            _register = register;
        }

        /// <summary>
        /// Both the context and the activator are needed.
        /// </summary>
        public void Commit()
        {
            if (_context == null || _activator == null)
            {
                throw new MenuConfigurationException("An activator needs a context and an activator function.");
            }

            _register(_context, _activator);
        }

        public IActivatorConfigurationExpression Activator(Func<bool> activator)
        {
            _activator = activator;
            return this;
        }

        public IActivatorConfigurationExpression Context(object context)
        {
            _context = context;
            return this;
        }
    }
}
