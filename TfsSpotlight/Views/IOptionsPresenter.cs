/*
 * Presenter for the options screen: discovering servers, and adding and deleting them.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IOptionsPresenter
    {
        void Initialize();

        void HandleDiscoverServers();
        void HandleAddServer();
        void HandleDeleteServer();
    }
}
