using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// Run by the query tab when its selection changes, so the item loads off the UI thread.
    /// </summary>
    [Pluggable("cmd://application/workitem/load")]
    [Author("Jan Nowak")]
    public class LoadWorkItemCommand : TabCommandBase<IQueryPresenter>
    {
        public LoadWorkItemCommand(ITabsService tabsService)
            : base(tabsService) { }

        protected override void SubExecute(IQueryPresenter presenter)
        {
            presenter.HandleLoadWorkItem();
        }
    }
}
