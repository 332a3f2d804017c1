/*
 * Makes ITeamFoundationServer objects by server name, optionally with an ICredentialsProvider.
 * IsSingleton makes StructureMap keep a single factory.
 */
using Microsoft.TeamFoundation.Client;
using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    [Author("Jan Nowak")]
    [PluginFamily("TeamFoundationServerFactory", IsSingleton = true)]
    public interface ITeamFoundationServerFactory
    {
        ITeamFoundationServer GetServer(string name);
        ITeamFoundationServer GetServer(string name, ICredentialsProvider credentialsProvider);
    }
}
