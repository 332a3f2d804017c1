using System;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// User settings kept in isolated storage: the configured servers.
    /// </summary>
    [Serializable]
    [Author("Jan Nowak")]
    public class ApplicationSettings
    {
        public ServerDescriptorCollection ServersSettings { get; set; }

        public ApplicationSettings()
        {
            ServersSettings = new ServerDescriptorCollection();
        }
    }
}
