using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.WorkItemHistory;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Opens the work item of the entry selected in the History side bar.
    /// </summary>
    [Pluggable("cmd://application/history/open")]
    [Author("Jan Nowak")]
    public class OpenHistoryEntryCommand : ICommand
    {
        private IHistoryPresenter HistoryPresenter { get; set; }

        public OpenHistoryEntryCommand(IHistoryPresenter historyPresenter)
        {
            HistoryPresenter = historyPresenter;
        }

        public void Execute()
        {
            HistoryPresenter.HandleOpen();
        }
    }
}
