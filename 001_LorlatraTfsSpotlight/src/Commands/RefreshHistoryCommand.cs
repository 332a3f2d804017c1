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
        private readonly IHistoryPresenter _historyPresenter;

        public RefreshHistoryCommand(IHistoryPresenter historyPresenter)
        {
            _historyPresenter = historyPresenter;
        }

        public void Execute()
        {
            _historyPresenter.HandleRefresh();
        }
    }
}
