/*
 * States a query can be in: none, refreshing, or unable to refresh.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public enum QueryState
    {
        None,
        Refreshing,
        UnableToRefresh,
    }
}
