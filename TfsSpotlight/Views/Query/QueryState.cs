/*
 * States a query can be in; None is zero, so it is the default.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views.Query
{
    [Author("Jan Nowak")]
	public enum QueryState
	{
	    None,
        Refreshing,
        UnableToRefresh
	}
}
