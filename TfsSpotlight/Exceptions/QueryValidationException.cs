/*
 * Serializable exception with no state of its own; its constructors only pass the message and
 * inner exception to the Exception base.
 */
using System;
using System.Runtime.Serialization;

namespace Lorlatra.TfsSpotlight.Exceptions
{
    [Common.Author( "John Doe" )]
    [Serializable]
    public class QueryValidationException : Exception
    {
        public QueryValidationException()
        { }

        public QueryValidationException( string message )
            : base( message )
        { }

        public QueryValidationException( string message, Exception inner )
            : base( message, inner )
        { }

        /// <summary>
        /// Deserialization hook for the Serializable attribute; all restored data comes from the
        /// Exception base.
        /// </summary>
        protected QueryValidationException( SerializationInfo info, StreamingContext context )
            : base( info, context )
        { }
    }
}
