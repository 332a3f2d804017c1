/*
 * Keeps a record of operations as HistoryEntry items and hands them out together as a History. Its
 * singleton scope makes StructureMap share one instance, so every caller sees the same history.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Services.Interfaces
{
    [Author("Jan Nowak")]
    [PluginFamily("HistoryService", Scope = InstanceScope.Singleton)]
    public interface IHistoryService
    {
        History GetHistory();
        void RegisterOperation(HistoryEntry operation);
        void ClearHistory();
    }
}
