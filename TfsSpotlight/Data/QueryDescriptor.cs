/*
 * Holds a stored query's name, id, text, visibility and owning project, all set once in the
 * constructor. Equality needs the same Guid, text and project, while the hash uses the Guid alone,
 * so equal descriptors always hash alike. The Guid also names the file that keeps the query's
 * chart options.
 */
using System;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// A stored query of a project.
    /// </summary>
    [Author("Jan Nowak")]
    public class QueryDescriptor
    {
        public string Name { get; private set; }

        public Guid Guid { get; private set; }

        public string Text { get; private set; }

        public bool IsPublic { get; private set; }

        public ProjectDescriptor Project { get; private set; }

        public QueryDescriptor(string name, Guid guid, string text, bool isPublic, ProjectDescriptor project)
        {
            Name = name;
            Guid = guid;
            Text = text;
            IsPublic = isPublic;
            Project = project;
        }

        /// <summary>
        /// Isolated storage file that keeps the chart options of this query.
        /// </summary>
        public string GetChartConfigurationFileName()
        {
            // For a Guid g the name is "Chart_", then g in its default hyphenated form, then
            // ".config", so queries that share a Guid share this file.
            return string.Format("Chart_{0}.config", Guid);
        }

        public override bool Equals(object obj)
        {
            var other = obj as QueryDescriptor;
            // Project is compared with the static Equals, so two null projects count as equal.
            // Name is not compared, so a renamed query with the same Guid, text and project is
            // still equal.
            return other != null && Guid == other.Guid && Text == other.Text && Equals(Project, other.Project);
        }

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
