/*
 * Holds a team project's name and server, with lists of queries and build types that start empty
 * for callers to fill, and a default configuration that callers may replace. Two descriptors are
 * equal when their names match and their servers are equal by the server's own Equals, and each
 * shows as its name.
 */
using System.Collections.Generic;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// A team project of a server with its stored queries and build types.
    /// </summary>
    [Author("Jan Nowak")]
    public class ProjectDescriptor
    {
        public string Name { get; private set; }

        public ServerDescriptor Server { get; private set; }

        public List<QueryDescriptor> Queries { get; private set; }

        public List<BuildDescriptor> Builds { get; private set; }

        /// <summary>
        /// Filled by IUserSettingsService.GetProjectConfiguration.
        /// </summary>
        public ProjectConfiguration Configuration { get; set; }

        public ProjectDescriptor(string name, ServerDescriptor server)
        {
            Name = name;
            Server = server;
            Queries = new List<QueryDescriptor>();
            Builds = new List<BuildDescriptor>();
            Configuration = new ProjectConfiguration();
        }

        public override bool Equals(object obj)
        {
            var other = obj as ProjectDescriptor;
            return other != null && Name == other.Name && Equals(Server, other.Server);
        }

        public override int GetHashCode()
        {
            // The server is left out of the hash, so equal projects still get equal hashes;
            // projects with the same name on different servers merely share a hash.
            return (Name ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
