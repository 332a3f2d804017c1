/*
 * Runs a query tab, set up either from a QueryDescriptor or from search text within a project. It
 * exposes the result, server and busy flag, and it handles selecting, loading, refreshing and
 * saving work items. It inherits WorkItemId and project info alongside its own SelectedWorkItemId.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Query
{
    [PluginFamily("QueryPresenter")]
    [Author("Jan Nowak")]
    public interface IQueryPresenter : IWorkItemInfo, IProjectInfo
    {
        int SelectedWorkItemId { get; }
        ServerDescriptor Server { get; }
        bool IsWorking { get; }
        QueryResult DataSource { get; }
        QueryDescriptor Query { get; }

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
        void Initialize(string searchText, ProjectDescriptor project);
        bool EmbeddedWorkItemCommandsAcivator();
    }
}
