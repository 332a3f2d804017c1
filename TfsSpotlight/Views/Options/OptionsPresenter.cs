using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Server;
using Lorlatra.TfsSpotlight.Views.Servers;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Options
{
    /// <summary>
    /// The Settings tab: the server list is edited in the view and saved (Save) through the user settings;
    /// the servers tree then drops the servers removed or changed and gets the ones added or changed.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("OptionsPresenter")]
    public class OptionsPresenter : TabPresenterBase<IOptionsView>, IOptionsPresenter
    {
        private readonly IUserSettingsService _userSettingsService;
        private readonly IServersPresenter _serversPresenter;
        private readonly IObjectFactory _objectFactory;
        private readonly IMonitService _monitService;

        private ApplicationSettings _settings = new ApplicationSettings();
        private List<ServerSettingsItem> _servers = new List<ServerSettingsItem>();

        /// <summary>
        /// Copies of the servers as last saved, to tell the tree what changed.
        /// </summary>
        private List<ServerDescriptor> _saved = new List<ServerDescriptor>();
        private bool _listChanged;

        public OptionsPresenter(IOptionsView view, IWorker worker, IMenuService menuService, ILogger logger,
                                IUserSettingsService userSettingsService, IServersPresenter serversPresenter,
                                IObjectFactory objectFactory, IMonitService monitService)
            : base(view, worker, menuService, logger)
        {
            _userSettingsService = userSettingsService;
            _serversPresenter = serversPresenter;
            _objectFactory = objectFactory;
            _monitService = monitService;
        }

        public void Initialize()
        {
            View.AttachPresenter(this);
            MenuService.RegisterCommandActivator("cmd://application/tab/save").Context(this).Activator(DefaultCommandActivator).Commit();
        }

        public override bool IsDirty
        {
            get { return _listChanged || _servers.Exists(server => server.IsDirty); }
        }

        public override string GetCaption()
        {
            return Captions.TabSettings;
        }

        /// <summary>
        /// There is one Settings tab.
        /// </summary>
        public override bool IsEqualTo(ITabPresenter presenter)
        {
            return presenter is IOptionsPresenter;
        }

        public override void HandleLoad()
        {
            _settings = _userSettingsService.GetSettings();
            _saved = _settings.ServersSettings.Select(Copy).ToList();
            _servers = _settings.ServersSettings.GetSettingsItems();
            _servers.ForEach(Track);
            _listChanged = false;
            View.DataSource = _settings;
            ShowServers(_servers.FirstOrDefault());
        }

        /// <summary>
        /// A new server without a name: the view shows the validator's error until one is typed.
        /// </summary>
        public void HandleAddServer()
        {
            var server = new ServerSettingsItem(new ServerDescriptor(string.Empty, "http://", false));
            Track(server);
            _servers.Add(server);
            _listChanged = true;
            ShowServers(server);
        }

        public void HandleDeleteServer()
        {
            var server = View.GetSelectedServer();
            if (server == null)
            {
                return;
            }

            _servers.Remove(server);
            _listChanged = true;
            ShowServers(_servers.FirstOrDefault());
        }

        /// <summary>
        /// Adds the servers Visual Studio registered that the list does not have yet.
        /// </summary>
        public void HandleDiscoverServers()
        {
            var found = _userSettingsService.DiscoverServers()
                .Where(descriptor => !_servers.Exists(server => Equals(server.ServerDescriptor, descriptor)))
                .Select(descriptor => new ServerSettingsItem(descriptor))
                .ToList();
            if (found.Count == 0)
            {
                _monitService.ShowStatusMessage(Messages.MsgNoServersDiscovered, MessageSeverity.Information);
                return;
            }

            found.ForEach(Track);
            _servers.AddRange(found);
            _listChanged = true;
            ShowServers(found[0]);
        }

        /// <summary>
        /// Refused while a server breaks a rule of ServerSettingsItem (an empty name): that server is
        /// selected, so the view shows its error, and the status bar says it.
        /// </summary>
        public override void HandleSave()
        {
            var invalid = _servers.FirstOrDefault(server => !server.IsValid);
            if (invalid != null)
            {
                View.SelectServer(invalid);
                _monitService.ShowStatusMessage(invalid.Error, MessageSeverity.Warning);
                return;
            }

            var current = _servers.Select(server => server.ServerDescriptor).ToList();
            _settings.ServersSettings = new ServerDescriptorCollection();
            _settings.ServersSettings.AddRange(current);
            _userSettingsService.SaveSettings(_settings);

            foreach (var removed in _saved.Where(saved => !current.Exists(server => IsSame(server, saved))))
            {
                _serversPresenter.HandleServerRemoved(removed);
            }
            foreach (var added in current.Where(server => !_saved.Exists(saved => IsSame(server, saved))))
            {
                var serverPresenter = _objectFactory.GetInstance<IServerPresenter>();
                serverPresenter.Initialize(Copy(added));
                _serversPresenter.HandleServerAdded(serverPresenter);
            }

            _saved = current.Select(Copy).ToList();
            _servers.ForEach(server => server.MarkOld());
            _listChanged = false;
            RefreshTabCaption();
            _monitService.ShowStatusMessage(Messages.MsgSettingsSaved, MessageSeverity.Information);
        }

        /// <summary>
        /// Unsaved changes are saved if the user says so.
        /// </summary>
        public override void HandleClose()
        {
            if (IsDirty && _monitService.ShowQuestion(Messages.QuestionSaveSettings, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                HandleSave();
            }
        }

        /// <summary>
        /// The list anew, and the caption, marked while there are unsaved changes.
        /// </summary>
        private void ShowServers(ServerSettingsItem selected)
        {
            View.ServersDataSource = new List<ServerSettingsItem>(_servers);
            View.SelectServer(selected);
            RefreshTabCaption();
        }

        /// <summary>
        /// An edit redraws the server's entry and the caption.
        /// </summary>
        private void Track(ServerSettingsItem server)
        {
            server.PropertyChanged += (sender, e) =>
            {
                View.RefreshSelectedItem();
                RefreshTabCaption();
            };
        }

        private static ServerDescriptor Copy(ServerDescriptor server)
        {
            return new ServerDescriptor(server.Name, server.Url, server.ConnectAtStartup);
        }

        private static bool IsSame(ServerDescriptor server, ServerDescriptor other)
        {
            return Equals(server, other) && server.Name == other.Name && server.ConnectAtStartup == other.ConnectAtStartup;
        }
    }
}
