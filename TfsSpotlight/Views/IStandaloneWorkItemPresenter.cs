/*
 * Work item presenter for an item in its own tab, set up with an item id and a server.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Core.Interfaces;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IStandaloneWorkItemPresenter : IWorkItemInfo
    {
        void Initialize(int workItemId, ServerDescriptor server);
    }
}
