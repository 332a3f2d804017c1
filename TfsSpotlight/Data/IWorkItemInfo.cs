/*
 * Exposes one work item id; the query and standalone work item presenters both inherit it.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    [Author("Jan Nowak")]
    public interface IWorkItemInfo
    {
        int WorkItemId { get; }
    }
}
