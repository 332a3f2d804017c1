using System;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Data;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// A configured Team Foundation Server; two descriptors are equal when their URLs are. An entity, so
    /// that ServerDescriptorCollection can hold it.
    /// </summary>
    [Serializable]
    [Author("Jan Nowak")]
    public class ServerDescriptor : BaseEntity<ServerDescriptor>
    {
        public string Name { get; set; }

        public string Url { get; set; }

        public bool ConnectAtStartup { get; set; }

        public ServerDescriptor()
        {
        }

        public ServerDescriptor(string name, string url, bool connectAtStartup)
        {
            Name = name;
            Url = url;
            ConnectAtStartup = connectAtStartup;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ServerDescriptor;
            return other != null && string.Equals(Url, other.Url, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Url == null ? 0 : Url.ToLowerInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
