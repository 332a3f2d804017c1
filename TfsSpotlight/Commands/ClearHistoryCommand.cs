/*
 * Clears the stored history through the history service, then has the history presenter reload its
 * list so the side bar shows the emptied history.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.WorkItemHistory;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Empties the history and the side bar's list.
    /// </summary>
    [Pluggable("cmd://application/history/clear")]
    [Author("Sample Author")]
    public class ClearHistoryCommand : ICommand
    {
        private IHistoryService HistoryService { get; set; }
        private IHistoryPresenter HistoryPresenter { get; set; }

        public ClearHistoryCommand(IHistoryService historyService, IHistoryPresenter historyPresenter)
        {
            HistoryService = historyService;
            HistoryPresenter = historyPresenter;
        }

        public void Execute()
        {
            // The history is cleared first so that the refresh that follows reads the empty
            // history and not the old entries.
            HistoryService.ClearHistory();
            HistoryPresenter.HandleRefresh();
        }
    }
}
