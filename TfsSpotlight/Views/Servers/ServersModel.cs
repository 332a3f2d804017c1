/*
 * Builds the list behind the servers view. Load replaces DataSource with one server presenter per
 * descriptor from the user settings service, in the order returned. Each presenter is resolved
 * from the injected object factory and initialized with its descriptor. DataSource stays null
 * until Load is first called.
 */
using System.Collections.Generic;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Server;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Servers
{

    [Author("Jan Nowak")]
    [Pluggable("ServersModel")]
    public class ServersModel : IServersModel
    {
        public List<IServerPresenter> DataSource { get; private set; }
        private IUserSettingsService UserSettingsService { get; set; }
        private IObjectFactory ObjectFactory { get; set; }
        

        public ServersModel(IUserSettingsService userSettingsService, IObjectFactory objectFactory)
        {
            UserSettingsService = userSettingsService;
            ObjectFactory = objectFactory;
        }

        /// <summary>
        /// Load data of model
        /// </summary>
        public void Load()
        {
            // A new list is made on each call, so repeated loads drop the earlier presenters
            // instead of appending duplicates.
            DataSource=new List<IServerPresenter>();
            foreach (ServerDescriptor descriptor in UserSettingsService.GetServers())
            {
                var serverPresenter = ObjectFactory.GetInstance<IServerPresenter>();
                serverPresenter.Initialize(descriptor);
                DataSource.Add(serverPresenter);
            }
        }
    }
}
