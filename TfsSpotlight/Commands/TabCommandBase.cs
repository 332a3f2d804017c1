using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// A command that acts on the active tab when its presenter is a T; with another tab active it
    /// does nothing.
    /// </summary>
    [Author("Sample Author")]
    public abstract class TabCommandBase<T> : ICommand where T : class
    {
        protected ITabsService TabsService { get; private set; }

        protected TabCommandBase(ITabsService tabsService)
        {
            TabsService = tabsService;
        }

        public void Execute()
        {
            var presenter = TabsService.GetActiveTab<T>();

            if (presenter != null)
            {
                SubExecute(presenter);
            }
        }

        protected abstract void SubExecute(T presenter);
    }
}
