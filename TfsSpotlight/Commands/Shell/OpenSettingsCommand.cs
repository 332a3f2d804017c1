/*
 * Opens the settings tab. A new options presenter is taken from the object factory, initialized,
 * and handed to the tabs service to be shown.
 */
namespace Lorlatra.TfsSpotlight.Commands.Shell
{
    using StructureMap;

    using TfsSpotlight.Core.Interfaces;

    using TfsSpotlight.Interfaces;

    using TfsSpotlight.Views.Options;

    using Lorlatra.Common;

    /// <summary>
    /// komenda otwierania zak³adki z ustawieniami
    /// </summary>
    [Author("Jane Doe")]
    [Pluggable("cmd://application/openSettings")]
    public class OpenSettingsCommand : ICommand
    {
        private ITabsService TabsService
        {
            get;
            set;
        }

        private IObjectFactory ObjectFactory
        {
            get;
            set;
        }

        public OpenSettingsCommand(ITabsService tabsService, IObjectFactory objectFactory)
        {
            TabsService = tabsService;

            ObjectFactory = objectFactory;
        }

        #region ICommand Members

        public void Execute()
        {
            // Comes from IObjectFactory rather than the container directly; the form-based
            // implementation resolves on the form's thread even when the command runs on a pool
            // thread.
            var presenter = ObjectFactory.GetInstance<IOptionsPresenter>();

            // Initialized before OpenTab. If the tabs service already holds a presenter that
            // IsEqualTo this one, it only selects that tab, and this instance is not kept.
            presenter.Initialize();

            TabsService.OpenTab(presenter);
        }

        #endregion
    }
}
