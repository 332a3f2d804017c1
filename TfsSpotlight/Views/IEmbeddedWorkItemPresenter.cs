/*
 * Operations a query presenter uses to drive its embedded work item presenter: setup with server
 * and parent, loading an item, and switching the view and commands on or off.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Core.Interfaces;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IEmbeddedWorkItemPresenter : ITabPresenter
    {
        void Initialize(ServerDescriptor server, IQueryPresenter parent);
        void EnableView();
        void DisableView();
        void HandleLoad(WorkItem dataSource);
        void InvalidateHandledCommands();
        void DisableHandledCommands();
    }
}
