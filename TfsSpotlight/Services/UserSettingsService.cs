/*
 * Reads and writes user settings through the isolated storage service, one file per kind.
 * Application settings and the shell layout each use one fixed file, each query's layout a file
 * keyed by its Guid, and each project's configuration a file keyed by server URL and project name.
 * GetSettings falls back to a fresh ApplicationSettings when nothing is stored, and GetServers
 * reads its list from that object. DiscoverServers builds descriptors from the addresses the
 * register returns, not from stored settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Services
{
    /// <summary>
    /// User settings in isolated storage: the servers, the window layout, each query's layout and each
    /// project's configuration. Every Get reads the file anew, so callers never share instances.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("UserSettingsService")]
    public class UserSettingsService : IUserSettingsService
    {
        private const string SETTINGS_FILE = "Settings.config";
        private const string SHELL_LAYOUT_FILE = "ShellLayout.state";

        private readonly IIsolatedStorageService _isolatedStorageService;
        private readonly IVisualStudioServersRegister _visualStudioServersRegister;

        public UserSettingsService(IIsolatedStorageService isolatedStorageService, IVisualStudioServersRegister visualStudioServersRegister)
        {
            _isolatedStorageService = isolatedStorageService;
            _visualStudioServersRegister = visualStudioServersRegister;
        }

        public IList<ServerDescriptor> GetServers()
        {
            // The settings object that owns this list is dropped after the call, so changes made
            // to the returned list are not saved.
            return GetSettings().ServersSettings;
        }

        public ApplicationSettings GetSettings()
        {
            return _isolatedStorageService.Load<ApplicationSettings>(SETTINGS_FILE) ?? new ApplicationSettings();
        }

        public void SaveSettings(ApplicationSettings settings)
        {
            _isolatedStorageService.Save(settings, SETTINGS_FILE);
        }

        public void SaveShellLayoutState(ShellLayoutState layoutState)
        {
            _isolatedStorageService.Save(layoutState, SHELL_LAYOUT_FILE);
        }

        public ShellLayoutState LoadShellLayoutState()
        {
            // Unlike GetSettings, this supplies no fallback object: the caller gets whatever the
            // storage service returns for a missing file.
            return _isolatedStorageService.Load<ShellLayoutState>(SHELL_LAYOUT_FILE);
        }

        public void SaveQueryLayoutState(QueryLayoutState layoutState, QueryDescriptor query)
        {
            // LoadQueryLayoutState builds the same file name, and the two must match for a saved
            // layout to be found again.
            _isolatedStorageService.Save(layoutState, string.Format("Query_{0}.layout", query.Guid));
        }

        public QueryLayoutState LoadQueryLayoutState(QueryDescriptor query)
        {
            return _isolatedStorageService.Load<QueryLayoutState>(string.Format("Query_{0}.layout", query.Guid));
        }

        /// <summary>
        /// One descriptor per address Visual Studio registered (twice registered, once given), named
        /// after its host.
        /// </summary>
        public List<ServerDescriptor> DiscoverServers()
        {
            // Distinct relies on ServerDescriptor equality, which compares URLs ignoring case, and
            // keeps the first of each group, so two addresses that differ only in letter case give
            // one descriptor. A string that is not an absolute URI becomes the name as it is, and
            // ConnectAtStartup is false for every descriptor.
            return _visualStudioServersRegister.GetServerNames()
                .Select(url => new ServerDescriptor(Uri.IsWellFormedUriString(url, UriKind.Absolute) ? new Uri(url).Host : url, url, false))
                .Distinct()
                .ToList();
        }

        public void GetProjectConfiguration(ProjectDescriptor projectDescriptor)
        {
            // This replaces the configuration on the descriptor instead of returning one, and a
            // project with no stored file gets an empty ProjectConfiguration.
            projectDescriptor.Configuration = _isolatedStorageService.Load<ProjectConfiguration>(GetProjectFileName(projectDescriptor))
                                              ?? new ProjectConfiguration();
        }

        public void SaveProjectConfiguration(ProjectDescriptor projectDescriptor)
        {
            _isolatedStorageService.Save(projectDescriptor.Configuration, GetProjectFileName(projectDescriptor));
        }

        /// <summary>
        /// The server's URL and the project's name, with what a file name cannot hold replaced.
        /// </summary>
        private static string GetProjectFileName(ProjectDescriptor project)
        {
            var name = string.Format("Project_{0}_{1}.config", project.Server.Url, project.Name);
            // ':', '/' and '\\' are added to the platform's invalid characters, so a URL's scheme
            // separator and path slashes always become '_'. For example, the three characters of
            // "://" turn into "___".
            return Path.GetInvalidFileNameChars().Concat(new[] { ':', '/', '\\' })
                .Aggregate(name, (current, c) => current.Replace(c, '_'));
        }
    }
}
