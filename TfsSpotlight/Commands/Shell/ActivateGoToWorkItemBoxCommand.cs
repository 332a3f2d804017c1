/*
 * Puts focus on the go-to-work-item box through its presenter. The menu service builds it from the
 * container under its Pluggable name, with the presenter passed to the constructor.
 */
namespace Lorlatra.TfsSpotlight.Commands.Shell
{
    using StructureMap;

    using TfsSpotlight.Shell.Services.Interfaces;

    using TfsSpotlight.Views.GoToWorkItem;

    using Lorlatra.Common;

    /// <summary>
    /// aktywuje pole pozwalaj¹ce przenieœc siê do okreœlonego work item'a
    /// </summary>
    [Author("Jane Doe")]
    [Pluggable("cmd://application/activateGoToWorkItemBox")]
    public class ActivateGoToWorkItemBoxCommand : ICommand
    {
        /// <summary>
        /// The setter is public, so the injected presenter can be replaced after construction;
        /// Execute uses whichever presenter is set at that time.
        /// </summary>
        public IGoToWorkItemPresenter GoToWorkItemPresenter
        {
            get;
            set;
        }

        public ActivateGoToWorkItemBoxCommand(IGoToWorkItemPresenter goToWorkItemPresenter)
        {
            GoToWorkItemPresenter = goToWorkItemPresenter;
        }

        public void Execute()
        {
            GoToWorkItemPresenter.Focus();
        }
    }
}
