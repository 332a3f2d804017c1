/*
 * Options screen view. It receives application settings and a server list as write-only data
 * sources, reports and sets the selected server, and can be disabled or enabled.
 */
using System.Collections.Generic;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Controls;
using Lorlatra.TfsSpotlight.Data;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IOptionsView
    {
        void AttachPresenter(IOptionsPresenter presenter);
        ApplicationSettings DataSource { set; }
        List<ServerSettingsItem> ServersDataSource { set; }
        void SelectServer(ServerSettingsItem server);
        void Disable();
        void Enable();
        ServerSettingsItem GetSelectedServer();
    }
}
