// Stand-in for the Team Foundation Server client (Microsoft.TeamFoundation.Client and friends): servers,
// authentication and services kept in-process over the stand-in's XML data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Microsoft.TeamFoundation.Build.Common;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace Microsoft.TeamFoundation
{
    public class TeamFoundationServerUnauthorizedException : Exception
    {
        public TeamFoundationServerUnauthorizedException(string message) : base(message) { }
    }

    public class TeamFoundationInvalidServerNameException : Exception
    {
        public TeamFoundationInvalidServerNameException(string message) : base(message) { }
    }

    /// <summary>
    /// The data file: TFS_STANDIN_DATA, or TfsStandInData.xml beside this assembly. Every read loads
    /// the file again, so saves of another store (or run) are seen.
    /// </summary>
    internal static class StandInData
    {
        private static readonly object Sync = new object();

        public static string FilePath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("TFS_STANDIN_DATA");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Path.GetDirectoryName(typeof(StandInData).Assembly.Location), "TfsStandInData.xml")
                    : path;
            }
        }

        /// <summary>
        /// The Server element for the URL, or null when the file does not hold it.
        /// </summary>
        public static XElement LoadServer(string url)
        {
            lock (Sync)
            {
                return FindServer(XDocument.Load(FilePath), url);
            }
        }

        /// <summary>
        /// Loads the file, lets the change edit the server's element and writes the file back.
        /// </summary>
        public static void Update(string url, Action<XElement> change)
        {
            lock (Sync)
            {
                var document = XDocument.Load(FilePath);
                change(FindServer(document, url));
                document.Save(FilePath);
            }
        }

        private static XElement FindServer(XDocument document, string url)
        {
            return document.Root.Elements("Server").FirstOrDefault(s =>
                string.Equals(((string)s.Attribute("url")).TrimEnd('/'), url.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace Microsoft.TeamFoundation.Client
{
    public interface ICredentialsProvider
    {
        ICredentials GetCredentials(Uri uri, ICredentials failedCredentials);
        void NotifyCredentialsAuthenticated(Uri uri);
    }

    public static class TeamFoundationServerFactory
    {
        public static TeamFoundationServer GetServer(string url)
        {
            return GetServer(url, null);
        }

        /// <summary>
        /// Throws TeamFoundationInvalidServerNameException for a URL that is not an absolute http(s) URL.
        /// </summary>
        public static TeamFoundationServer GetServer(string url, ICredentialsProvider credentialsProvider)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                throw new TeamFoundationInvalidServerNameException(string.Format("'{0}' is not a valid Team Foundation Server URL.", url));

            // Every call builds a new server object here, while the real factory returns a cached
            // instance for a URL it has seen before.
            return new TeamFoundationServer(url, uri, credentialsProvider);
        }
    }

    public class TeamFoundationServer : IDisposable
    {
        private readonly ICredentialsProvider _credentialsProvider;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        internal TeamFoundationServer(string url, Uri uri, ICredentialsProvider credentialsProvider)
        {
            Url = url;
            Uri = uri;
            _credentialsProvider = credentialsProvider;
        }

        internal string Url { get; private set; }
        internal Uri Uri { get; private set; }

        public bool HasAuthenticated { get; private set; }

        public string AuthenticatedUserName { get; private set; }

        /// <summary>
        /// WebException for a URL the data file does not hold; for a server marked refusesCredentials,
        /// asks the credentials provider once and throws TeamFoundationServerUnauthorizedException.
        /// </summary>
        public void Authenticate()
        {
            // The server is looked up in the data file instead of being contacted over the
            // network, and the user name comes from the file's user attribute rather than from the
            // server.
            var data = StandInData.LoadServer(Url);
            if (data == null)
                throw new WebException(string.Format("Unable to connect to the remote server {0}.", Url), WebExceptionStatus.ConnectFailure);

            if ((bool?)data.Attribute("refusesCredentials") == true)
            {
                // The provider's answer is ignored and no retry follows, unlike the real client,
                // which tries again with the credentials the provider returns.
                if (_credentialsProvider != null)
                    _credentialsProvider.GetCredentials(Uri, CredentialCache.DefaultCredentials);
                throw new TeamFoundationServerUnauthorizedException(string.Format("The credentials were refused by {0}.", Url));
            }

            AuthenticatedUserName = (string)data.Attribute("user");
            HasAuthenticated = true;
        }

        /// <summary>
        /// WorkItemStore, BuildStore, BuildController, IBuildAgent, VersionControlServer or
        /// ICommonStructureService (one instance each per server); authenticates first if needed.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (!HasAuthenticated) Authenticate();

            object service;
            if (_services.TryGetValue(serviceType, out service)) return service;

            if (serviceType == typeof(WorkItemStore)) service = new WorkItemStore(this);
            else if (serviceType == typeof(BuildStore)) service = new BuildStore(this);
            else if (serviceType == typeof(BuildController)) service = new BuildController();
            else if (serviceType == typeof(IBuildAgent)) service = new BuildAgent();
            else if (serviceType == typeof(VersionControlServer)) service = new VersionControlServer();
            else if (serviceType == typeof(ICommonStructureService)) service = new CommonStructureService();

            if (service != null) _services[serviceType] = service;
            return service;
        }

        public void Dispose()
        {
            _services.Clear();
            HasAuthenticated = false;
        }

        private class BuildAgent : IBuildAgent { }

        private class CommonStructureService : ICommonStructureService { }
    }
}

namespace Microsoft.TeamFoundation.Server
{
    public interface ICommonStructureService { }
}

namespace Microsoft.TeamFoundation.VersionControl.Client
{
    /// <summary>
    /// Empty here, whereas the real class carries the version control operations such as workspaces
    /// and pending changes.
    /// </summary>
    public class VersionControlServer
    {
        internal VersionControlServer() { }
    }
}

namespace Microsoft.TeamFoundation.Build.Common
{
    public interface IBuildAgent { }
}

namespace Microsoft.TeamFoundation.Build.Proxy
{
    public class BuildController
    {
        internal BuildController() { }
    }

    public class BuildData
    {
        public string BuildNumber { get; internal set; }
        public string BuildStatus { get; internal set; }
        public DateTime StartTime { get; internal set; }
        /// <summary>
        /// DateTime.MinValue while the build has not finished.
        /// </summary>
        public DateTime FinishTime { get; internal set; }
        public string RequestedBy { get; internal set; }
        public string DropLocation { get; internal set; }
    }

    public class BuildStore
    {
        private readonly Client.TeamFoundationServer _server;

        internal BuildStore(Client.TeamFoundationServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Names of the project's build types.
        /// </summary>
        public string[] GetBuildTypes(string teamProject)
        {
            return BuildTypes(teamProject).Select(t => (string)t.Attribute("name")).ToArray();
        }

        /// <summary>
        /// The builds of one build type, in the data file's order.
        /// </summary>
        public BuildData[] GetListOfBuilds(string teamProject, string buildType)
        {
            // The builds come from the data file, loaded again on each call, rather than from the
            // server's build service.
            return BuildTypes(teamProject)
                .Where(t => (string)t.Attribute("name") == buildType)
                .Elements("Build")
                .Select(b => new BuildData
                {
                    BuildNumber = (string)b.Attribute("number"),
                    BuildStatus = (string)b.Attribute("status"),
                    StartTime = (DateTime?)b.Attribute("start") ?? DateTime.MinValue,
                    FinishTime = (DateTime?)b.Attribute("finish") ?? DateTime.MinValue,
                    RequestedBy = (string)b.Attribute("requestedBy"),
                    DropLocation = (string)b.Attribute("dropLocation")
                }).ToArray();
        }

        private IEnumerable<XElement> BuildTypes(string teamProject)
        {
            return StandInData.LoadServer(_server.Url).Elements("Project")
                .Where(p => (string)p.Attribute("name") == teamProject)
                .Elements("BuildType");
        }
    }
}
