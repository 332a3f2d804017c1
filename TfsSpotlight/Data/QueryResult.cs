/*
 * Pairs a WorkItemCollection with a ResultOptions value; both are assigned only by the constructor
 * and cannot be changed from outside the class afterwards.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;

namespace Lorlatra.TfsSpotlight.Data
{
    [Author("John Doe")]
    public sealed class QueryResult
    {
        public WorkItemCollection Result { get; private set; }
        public ResultOptions Options { get; private set; }
        public QueryResult(WorkItemCollection result, ResultOptions options)
        {
            this.Result = result;
            this.Options = options;
        }
    }
}
