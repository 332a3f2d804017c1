/*
 * Shows application settings and a list of ServerSettingsItem servers, both write-only. It lets
 * the presenter read, select and refresh the selected server, and disable or enable the whole
 * view.
 */
using System.Collections.Generic;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Options
{
    [Author("Jan Nowak")]
    [PluginFamily("OptionsView")]
    public interface IOptionsView
    {
        void AttachPresenter(IOptionsPresenter presenter);
        ApplicationSettings DataSource { set; }
        List<ServerSettingsItem> ServersDataSource { set; }
        
        void SelectServer(ServerSettingsItem server);
        void Disable();
        void Enable();
        ServerSettingsItem GetSelectedServer();
        void RefreshSelectedItem();
    }
}
