/*
 * Serializable exception carrying only a message and an optional inner exception; each constructor
 * forwards to the matching Exception constructor, adding no fields.
 */
using System;
using System.Runtime.Serialization;

namespace Lorlatra.TfsSpotlight.Exceptions
{
    [Common.Author( "John Doe" )]
    [Serializable]
    public class CouldNotConnectToTfsServerException : Exception
    {
        public CouldNotConnectToTfsServerException()
        { }

        public CouldNotConnectToTfsServerException( string message )
            : base( message )
        { }

        public CouldNotConnectToTfsServerException( string message, Exception inner )
            : base( message, inner )
        { }

        /// <summary>
        /// Lets serialization rebuild the exception from SerializationInfo; the base restores
        /// message and inner exception, and no extra state exists here.
        /// </summary>
        protected CouldNotConnectToTfsServerException( SerializationInfo info, StreamingContext context )
            : base( info, context )
        { }
    }
}
