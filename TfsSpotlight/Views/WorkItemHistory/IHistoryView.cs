/*
 * Shows a History and returns the selected HistoryEntry, the type IHistoryService registers; one
 * instance is shared.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Views.WorkItemHistory
{
    [PluginFamily("HistoryView", Scope = InstanceScope.Singleton)]
    [Author("Jan Nowak")]
    public interface IHistoryView
    {
        History DataSource { set; }
        HistoryEntry GetSelectedItem();
    }
}
