/*
 * A BusinessLogicException subtype that adds no state or behaviour: each constructor forwards to
 * the matching base constructor, so handlers catching BusinessLogicException also catch it.
 */
using System;
using System.Runtime.Serialization;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.TFS
{
    [Serializable]
    [AuthorAttribute("Alex Sample")]
    public class WorkItemValidationException : BusinessLogicException
    {
        public WorkItemValidationException() : base() { }
        public WorkItemValidationException(string message) : base(message) { }
        public WorkItemValidationException(string message, Exception inner) : base(message, inner) { }
        protected WorkItemValidationException(
            SerializationInfo info, 
            StreamingContext context) : base(info, context) { }
    }
}
