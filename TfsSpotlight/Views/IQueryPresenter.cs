/*
 * Presenter for a query result tab. It covers navigating, loading, refreshing and saving result
 * items. It exposes the server, the selected item id and a busy flag, and receives
 * HandleWorkItemDataChanged from its embedded work item presenter.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Core.Interfaces;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IQueryPresenter : IWorkItemInfo
    {
        int SelectedWorkItemId { get; }
        ServerDescriptor Server { get; }
        bool IsWorking { get; }
        void Initialize(QueryDescriptor query);
        void HandleSelectNextWorkItem();
        void HandleSelectPreviousWorkItem();
        void HandleSelectedWorkItemChanged();
        void HandleDetailsPanelDoubleClick();
        void HandleRefreshWorkItem();
        void HandleLoadWorkItem();
        void HandleSaveAll();
        void HandleWorkItemDoubleClicked();
        void HandleWorkItemDataChanged();
    }
}
