/*
 * Message display shared by the builds, query and work item views, all of which extend it.
 */
namespace Lorlatra.TfsSpotlight.Views
{
    public interface IBaseControl
    {
        void ShowError(string message);
        void ShowWarning(string message);
        void ShowInfo(string message);
        void HideMessage();
    }
}
