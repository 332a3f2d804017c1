/*
 * Holds the server presenters and a Load method; its singleton scope shares one model.
 */
using System.Collections.Generic;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Views.Server;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Views.Servers
{
    [PluginFamily("ServersModel", Scope = InstanceScope.Singleton)]
    [Author( "Jan Nowak" )]
    public interface IServersModel
    {
        List<IServerPresenter> DataSource { get; }

        void Load();
    }
}
