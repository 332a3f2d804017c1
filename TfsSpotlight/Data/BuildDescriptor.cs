/*
 * Holds a build type's name and project; two descriptors are equal when both the names and the
 * projects are equal, and each shows as its name.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// A build type of a project.
    /// </summary>
    [Author("Jan Nowak")]
    public class BuildDescriptor
    {
        public string Name { get; private set; }

        public ProjectDescriptor Project { get; private set; }

        public BuildDescriptor(string name, ProjectDescriptor project)
        {
            Name = name;
            Project = project;
        }

        public override bool Equals(object obj)
        {
            var other = obj as BuildDescriptor;
            return other != null && Name == other.Name && Equals(Project, other.Project);
        }

        public override int GetHashCode()
        {
            // Only the name is hashed, which stays consistent with Equals because equal
            // descriptors share a name; a null name hashes like an empty one.
            return (Name ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
