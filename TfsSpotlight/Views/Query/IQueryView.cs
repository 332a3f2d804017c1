/*
 * The query tab's view combines a QueryResult grid with progress and enable/disable, a details
 * panel filled with a Control, and previous/next navigation guarded by CanMove flags. Layout
 * round-trips through GetLayoutState and ApplayLayoutState, using the same QueryLayoutState type
 * that IUserSettingsService saves per query.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Views.Builds;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Query
{
    [PluginFamily("QueryView")]
    [Author("Jan Nowak")]
    public interface IQueryView : IBaseControl
    {
        void AttachPresenter(IQueryPresenter presenter);
        void FillDetailsForm(Control content);
        void ClearResults();
        void EnableResultGrid();
        void DisableResultGrid();
        void StartResultGridProgress();
        void StopResultGridProgress();
        /// <summary>
        /// Returns a row index in the grid, unlike the presenter's SelectedWorkItemId.
        /// </summary>
        int GetSelectedWorkItemIndex();
        void DisplayResult(QueryResult result);
        void SetQueryCaption(string caption, string countCaption);
        void ShowDetails();
        void HideDetails();
        void UpdateResultGridRows();
        void SelectNextWorkItem();
        bool CanMoveToNextWorkItem { get; }
        void SelectPrevoiusWorkItem();
        bool CanMoveToPreviousWorkItem { get; }
        void RemoveSelectionFromResultGrid();
        void EnsureSelectedRowVisible();
        QueryLayoutState GetLayoutState();
        void ApplayLayoutState(QueryLayoutState layoutState);

        void SelectFirstQueryResult();
    }
}
