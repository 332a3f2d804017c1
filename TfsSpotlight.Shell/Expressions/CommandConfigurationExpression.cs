/*
 * Builds one command configuration through chained calls and registers it in the shared menu state
 * only when Commit is called. Each setter writes straight into the configuration passed in and
 * returns the same expression, so the calls can come in any order. Nothing reaches the menu state
 * before Commit, which first checks the command name against those already registered.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Exceptions;
using Lorlatra.TfsSpotlight.Shell.Services;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    /// <summary>
    /// Fills a new command configuration; Commit adds it to the menu state.
    /// </summary>
    internal class CommandConfigurationExpression : ICommandConfigurationExpression
    {
        private readonly CommandConfiguration _configuration;
        private readonly IMenuState _state;

        public CommandConfigurationExpression(CommandConfiguration configuration, IMenuState state)
        {
            _configuration = configuration;
            _state = state;
        }

        /// <summary>
        /// A name registered before is refused.
        /// </summary>
        public void Commit()
        {
            // The check goes by CommandName, not by the value the Name method sets.
            if (_state.Contains(_configuration.CommandName))
            {
                throw new MenuConfigurationException(string.Format("The '{0}' command is already registered.", _configuration.CommandName));
            }

            // Adding comes after the check, so a refused command leaves the menu state unchanged.
            _state.Add(_configuration);
        }

        public ICommandConfigurationExpression Name(string name)
        {
            _configuration.Name = name;
            return this;
        }

        public ICommandConfigurationExpression Image(Image image)
        {
            _configuration.Image = image;
            return this;
        }

        public ICommandConfigurationExpression Shortcut(Keys shortcut)
        {
            _configuration.Shortcut = shortcut;
            return this;
        }

        public ICommandConfigurationExpression AlwaysActive()
        {
            _configuration.AlwaysActive = true;
            return this;
        }

        public ICommandConfigurationExpression Asynchronous()
        {
            _configuration.RunAsynchronously = true;
            return this;
        }
    }
}
