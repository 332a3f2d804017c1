/*
 * View for a query tab: a result grid with progress, selection and navigation, plus a details
 * panel that hosts a supplied control. The presenter reads the grid through
 * GetSelectedWorkItemIndex, CanMoveToNextWorkItem and CanMoveToPreviousWorkItem. GetLayoutState
 * and ApplayLayoutState save and restore the layout.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IQueryView
    {
        void AttachPresenter(IQueryPresenter presenter);
        void FillDetailsForm(Control content);
        void ClearResults();
        void EnableResultGrid();
        void DisableResultGrid();
        void StartResultGridProgress();
        void StopResultGridProgress();
        int GetSelectedWorkItemIndex();
        void DisplayResult(QueryResult result);
        void SetQueryCaption(string caption);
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
