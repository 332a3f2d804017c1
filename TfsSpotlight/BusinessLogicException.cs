/*
 * Exception type for failures in the program's own rules, with the usual message, inner-exception
 * and serialization constructors, each forwarding to Exception.
 */
using System;
using System.Runtime.Serialization;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight
{
    [Serializable]
    [AuthorAttribute("Alex Sample")]
    public class BusinessLogicException : Exception
    {
        public BusinessLogicException() { }
        public BusinessLogicException(string message) : base(message) { }
        public BusinessLogicException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Used when the exception is deserialized; derived types such as
        /// WorkItemValidationException chain to it.
        /// </summary>
        protected BusinessLogicException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
