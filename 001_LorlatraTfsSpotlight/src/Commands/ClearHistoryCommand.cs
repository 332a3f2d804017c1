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
        private readonly IHistoryService _historyService;
        private readonly IHistoryPresenter _historyPresenter;

        public ClearHistoryCommand(IHistoryService historyService, IHistoryPresenter historyPresenter)
        {
            _historyService = historyService;
            _historyPresenter = historyPresenter;
        }

        public void Execute()
        {
            _historyService.ClearHistory();
            _historyPresenter.HandleRefresh();
        }
    }
}
