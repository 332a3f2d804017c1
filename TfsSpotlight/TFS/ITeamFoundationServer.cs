/*
 * Wraps one Team Foundation Server connection and hands out its work item, build, version control
 * and structure services. Authenticate and HasAuthenticated cover sign-in.
 */
using Microsoft.TeamFoundation.Build.Common;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    [PluginFamily("TeamFoundationServer")]
    [Author("Jan Nowak")]
    public interface ITeamFoundationServer
    {
        void Authenticate();
        bool HasAuthenticated { get; }
        string UserName { get; }

        WorkItemStore GetWorkItemStore();
        /// <summary>
        /// Dispose is declared here without IDisposable, so a using statement cannot take this
        /// interface type and callers must call it themselves.
        /// </summary>
        void Dispose();
        BuildStore GetBuildStore();
        VersionControlServer GetVersionControlServer();
        ICommonStructureService GetStructureService();
        BuildController GetBuildController();
        IBuildAgent GetBuildAgent();
    }
}
