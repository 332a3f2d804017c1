/*
 * Toggles the servers panel by forwarding to the shell presenter's HandleToggleServersPanel. The
 * container creates it under its Pluggable name and injects the shell presenter.
 */
namespace Lorlatra.TfsSpotlight.Commands.Shell
{
    using StructureMap;

    using TfsSpotlight.Interfaces;

    using TfsSpotlight.Views.Shell;

    using Lorlatra.Common;

    /// <summary>
    /// prze³¹cza okienko projektów
    /// </summary>
    [Pluggable("cmd://application/projects/toggle")]
    [Author("Jane Doe")]
    public class ToggleProjectsPaneCommand : ICommand
    {
        private IShellPresenter ShellPresenter
        {
            get;
            set;
        }

        public ToggleProjectsPaneCommand(IShellPresenter schellPresenter)
        {
            ShellPresenter = schellPresenter;
        }

        public void Execute()
        {
            ShellPresenter.HandleToggleServersPanel();
        }
    }
}
