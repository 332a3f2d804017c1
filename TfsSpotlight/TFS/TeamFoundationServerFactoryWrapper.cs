/*
 * Wraps each server returned by the client library's factory in a TeamFoundationServerWrapper, so
 * callers depend only on ITeamFoundationServer. Both overloads pass the name straight through, and
 * the second also passes the credentials provider.
 */
using Microsoft.TeamFoundation.Client;
using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    /// <summary>
    /// Hands out the client's servers behind ITeamFoundationServer.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("TeamFoundationServerFactory")]
    public class TeamFoundationServerFactoryWrapper : ITeamFoundationServerFactory
    {
        public ITeamFoundationServer GetServer(string name)
        {
            // A new wrapper is made on every call.
            return new TeamFoundationServerWrapper(TeamFoundationServerFactory.GetServer(name));
        }

        public ITeamFoundationServer GetServer(string name, ICredentialsProvider credentialsProvider)
        {
            return new TeamFoundationServerWrapper(TeamFoundationServerFactory.GetServer(name, credentialsProvider));
        }
    }
}
