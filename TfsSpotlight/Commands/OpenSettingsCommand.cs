/*
 * Opens the options view in a new tab. An options presenter is resolved from the injected object
 * factory and initialized before the tabs service opens it.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Options;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Author("Jan Nowak")]
    [Pluggable("cmd://application/openSettings")]
    public class OpenSettingsCommand:ICommand
    {
        private ITabsService TabsService { get; set; }
        /// <summary>
        /// Inside this class, this property hides the static StructureMap ObjectFactory class, so
        /// the call in Execute goes through the injected instance.
        /// </summary>
        private IObjectFactory ObjectFactory { get; set; }

        public OpenSettingsCommand(ITabsService tabsService, IObjectFactory objectFactory)
        {
            TabsService = tabsService;
            ObjectFactory = objectFactory;
        }

        public void Execute()
        {
            var presenter = ObjectFactory.GetInstance<IOptionsPresenter>();
            presenter.Initialize();
            TabsService.OpenTab(presenter);
        }
    }
}
