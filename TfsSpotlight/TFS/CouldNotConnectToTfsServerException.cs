/*
 * Exception raised for a failed connection to a TFS server; it derives from
 * BusinessLogicException, so handlers for that base type also catch it, and each constructor only
 * forwards its arguments to the base.
 */
using System;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.TFS
{
    [Serializable]
    [Author("Jan Kowalczyk")]
    public class CouldNotConnectToTfsServerException : BusinessLogicException
    {
        public CouldNotConnectToTfsServerException()
        {
        }

        public CouldNotConnectToTfsServerException(string message) : base(message)
        {
        }

        public CouldNotConnectToTfsServerException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor, which goes with the Serializable attribute; it passes the
        /// stored data straight to the base.
        /// </summary>
        protected CouldNotConnectToTfsServerException(System.Runtime.Serialization.SerializationInfo info,
                                                      System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
