/*
 * Application-level operations: close, restart, save layout state, plus a read-write IsBeta flag.
 */
namespace Lorlatra.TfsSpotlight.Shell
{
    public interface IApplicationController
    {
        void CloseApplication();

        void SaveLayoutSate();

        void RestartApplication();

        bool IsBeta { get; set; }
    }
}
