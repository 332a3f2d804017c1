/*
 * Stores and loads user settings: known servers, the shell layout, per-query layouts, application
 * settings and per-project configuration. Its singleton scope gives every caller one shared
 * instance. Layout state is saved and loaded in matching pairs, and query layouts are keyed by the
 * QueryDescriptor passed in.
 */
using System.Collections.Generic;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Services.Interfaces
{
    [Author("Jan Nowak")]
    [PluginFamily("UserSettingsService", Scope = InstanceScope.Singleton)]
    public interface IUserSettingsService
    {
        IList<ServerDescriptor> GetServers();
        void SaveShellLayoutState(ShellLayoutState layoutState);
        ShellLayoutState LoadShellLayoutState();
        void SaveQueryLayoutState(QueryLayoutState layoutState, QueryDescriptor query);
        QueryLayoutState LoadQueryLayoutState(QueryDescriptor query);
        List<ServerDescriptor> DiscoverServers();
        ApplicationSettings GetSettings();
        void SaveSettings(ApplicationSettings settings);
        /// <summary>
        /// This returns void, so any configuration it reads can reach the caller only through the
        /// ProjectDescriptor passed in.
        /// </summary>
        void GetProjectConfiguration(ProjectDescriptor projectDescriptor);
        void SaveProjectConfiguration(ProjectDescriptor projectDescriptor);
    }
}
