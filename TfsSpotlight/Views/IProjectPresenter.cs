/*
 * Presenter for the project panel: connecting, running the selected query, and toggling.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IProjectPresenter
    {
        void Initialize();
        void HandleConnect();
        void HandleRunQuery();
        void HandleToggle();
    }
}
