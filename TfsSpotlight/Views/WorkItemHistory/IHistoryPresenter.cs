/*
 * Presents work item history through its IHistoryView and a Control, with refresh and open
 * handlers; one singleton instance is shared.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Views.WorkItemHistory
{
    [PluginFamily("HistoryPresenter", Scope = InstanceScope.Singleton)]
    [Author("Jan Nowak")]
    public interface IHistoryPresenter
    {
        void Initialize();
        void HandleRefresh();
        IHistoryView View { get; }
        Control ViewConrol { get; }
        void HandleOpen();
    }
}
