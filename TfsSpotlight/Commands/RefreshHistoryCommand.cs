/*
 * Asks the history presenter to reload its list, the same reload that ClearHistoryCommand runs
 * after emptying the history.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.WorkItemHistory;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    [Pluggable("cmd://application/history/refresh")]
    [Author("Sample Author")]
    public class RefreshHistoryCommand : ICommand
    {
        private IHistoryPresenter HistoryPresenter { get; set; }

        public RefreshHistoryCommand(IHistoryPresenter historyPresenter)
        {
            HistoryPresenter = historyPresenter;
        }

        public void Execute()
        {
            HistoryPresenter.HandleRefresh();
        }
    }
}
