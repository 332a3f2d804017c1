/*
 * A serializable pair of layout values for a query tab; the empty constructor leaves details
 * hidden and the height zero until set.
 */
using System;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// Splitter position of a query tab, kept per query.
    /// </summary>
    [Serializable]
    [Author("Jan Nowak")]
    public class QueryLayoutState
    {
        public bool DetailsVisible { get; set; }

        public int QueryResultHeight { get; set; }

        /// <summary>
        /// Used when the values are filled in after construction, property by property.
        /// </summary>
        public QueryLayoutState()
        {
        }

        public QueryLayoutState(bool detailsVisible, int queryResultHeight)
        {
            DetailsVisible = detailsVisible;
            QueryResultHeight = queryResultHeight;
        }
    }
}
