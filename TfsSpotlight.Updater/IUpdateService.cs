/*
 * Declares the contract for triggering an application update check.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Updater
{
    [Author("John Doe")]
    public interface IUpdateService
    {
        void CheckForUpdates();
    }
}
