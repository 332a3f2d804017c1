  /*
   * GetSettingsItems wraps each server descriptor in a new ServerSettingsItem, in collection
   * order, in a fresh list; an empty collection gives an empty list.
   */
  using System.Collections.Generic;
  using System.Linq;
  using Lorlatra.Common;
  using Lorlatra.TfsSpotlight.Shell.Data;
  using Lorlatra.TfsSpotlight.Views.Options;

namespace Lorlatra.TfsSpotlight.Data
{
    [Author("Sample Author")]
    public class ServerDescriptorCollection : BaseEntityCollection<ServerDescriptor>
    {
        public List<ServerSettingsItem> GetSettingsItems()
        {
            return new List<ServerSettingsItem>(this.Select(serverDescriptor => new ServerSettingsItem(serverDescriptor)));
        }
    }
}
