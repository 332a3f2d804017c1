/*
 * Checks a remote XML manifest for a newer version than the entry assembly and offers the install
 * through the monit panel. CheckForUpdates compares the two versions and registers InstallUpdate
 * as the panel action. That action reads the manifest again on a pool thread, downloads the
 * package with progress reports, and on completion offers a restart through a command string.
 * Failures are logged, any partial package is deleted and an error message goes to the panel. Each
 * manifest read uses its own temporary file, which is deleted afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Updater
{
    [Author("John Doe")]
    [Pluggable("UpdateService")]
    public class UpdateService : IUpdateService
    {
        private ILogger Logger { get; set; }
        private IMonitService MonitService { get; set; }
        private ICommandRunner CommandRunner { get; set; }
        /// <summary>
        /// The scheme of this address also decides which package addresses InstallUpdate will
        /// accept.
        /// </summary>
        private readonly string _updateSource = "https://updates.example/TfsSpotlight/Update.xml";
        /// <summary>
        /// This is a relative name, so the package is written to and deleted from the process's
        /// current working directory.
        /// </summary>
        private readonly string _packageTempFileName = "UpdatePackage.zip";

        public UpdateService(ILogger logger, IMonitService monitService, ICommandRunner commandRunner)
        {
            Logger = logger;
            MonitService = monitService;
            CommandRunner = commandRunner;
        }

        /// <summary>
        /// Network failures get a dedicated manifest-not-found message, while any other failure is
        /// only logged. This includes a manifest missing an expected element, so no exception
        /// reaches the caller.
        /// </summary>
        public void CheckForUpdates()
        {
            try
            {
                Logger.WriteActivity(Messages.LogCheckingForUpdates);

                var remoteVersion = GetRemoteVersionInfo();
                var currentVersion = GetCurrentVersionInfo();

                Logger.WriteInformation(string.Format(Messages.LogCurrentVersion, currentVersion.Version));
                Logger.WriteInformation(string.Format(Messages.LogRemoteVersion, remoteVersion.Version));

                // Only a remote version greater than the current one, by VersionInfo's own
                // operator, leads to an install offer.
                if (remoteVersion > currentVersion)
                {
                    // InstallUpdate is handed to the panel as its action, so nothing is downloaded
                    // until that action runs.
                    MonitService.SetMonitPanelMessage(
                        string.Format(Messages.MsgNewUpdateFound, remoteVersion.Version, currentVersion.Version),
                        InstallUpdate
                    );
                }
                else
                {
                    Logger.WriteInformation(Messages.MsgRunningLatsetVersion);
                }
            }
            catch (WebException e)
            {
                Logger.WriteError(Messages.MsgUpdateManifestNotFound);
                Logger.WriteException(e);
            }
            catch (Exception e)
            {
                Logger.WriteException(e);
            }
        }
        
        [FileIOPermission(SecurityAction.LinkDemand, AllLocalFiles = FileIOPermissionAccess.AllAccess)]
        public void InstallUpdate()
        {
            // The work runs on a pool thread so the caller is not blocked, and every exception is
            // caught inside because an unhandled one on a pool thread ends the process.
            ThreadPool.QueueUserWorkItem(c =>
            {
                Logger.WriteActivity(Messages.LogUpdatingApplication);

                try
                {
                    // The manifest is fetched again, so the package address is the one current
                    // when the install starts.
                    var remoteVersionInfo = GetRemoteVersionInfo();
                    var package = new Uri(remoteVersionInfo.Package);

                    // The package comes over the manifest's own transport, so an https manifest
                    // cannot hand the download over to plain http.
                    if (package.Scheme != new Uri(_updateSource).Scheme)
                        throw new WebException(Messages.MsgUpdateError);

                    Logger.WriteActivity(Messages.LogDownloadingPackage);

                    using (var webClient = new WebClient())
                    {
                        MonitService.SetMonitPanelMessage(Messages.MsgDownloadingUpdate, null);

                        // Both handlers are attached before DownloadFileAsync starts, so no
                        // progress or completion event is raised without them.
                        webClient.DownloadProgressChanged +=
                            (sender, e) => MonitService.SetMonitPanelProgress(e.ProgressPercentage);

                        webClient.DownloadFileCompleted +=
                            HandleUpdatePackageDownloadCompleted;

                        webClient.DownloadFileAsync(
                            package,
                            _packageTempFileName);
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteException(ex);

                    // A partial package is removed so that a later attempt does not find a stale
                    // file.
                    if (File.Exists(_packageTempFileName))
                    {
                        File.Delete(_packageTempFileName);
                    }

                    MonitService.SetMonitPanelMessage(Messages.MsgUpdateError, null);
                }
            });
        }

        private void HandleUpdatePackageDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A download error gets the same handling as the catch block in InstallUpdate: it is
            // logged, the partial file is deleted and the error is shown on the panel.
            if (e.Error != null)
            {
                Logger.WriteException(e.Error);

                if (File.Exists(_packageTempFileName))
                {
                    File.Delete(_packageTempFileName);
                }

                MonitService.SetMonitPanelMessage(Messages.MsgUpdateError, null);

                return;
            }

            Logger.WriteActivity(Messages.LogDownloadingComplete);

            // The restart is offered and not forced, since it runs only when the panel action
            // fires.
            MonitService.SetMonitPanelMessage(Messages.MsgApplicationUpdated,
                RestartApplication);
        }

        private void RestartApplication()
        {
            CommandRunner.Run("cmd://application/restart");
        }
        
        private VersionInfo GetRemoteVersionInfo()
        {
            // GetTempFileName creates an empty file with a unique name, and DownloadFile
            // overwrites it.
            var tempFile = Path.GetTempFileName();

            // The temporary copy goes on every path, also when the download or the manifest fails.
            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadFile(_updateSource, tempFile);
                }

                var updateInfo = new XmlDocument();
                // With a null resolver the loader does not fetch external DTDs or entities that
                // the manifest refers to.
                updateInfo.XmlResolver = null;

                updateInfo.Load(tempFile);

                // The paths start at the root, so the root element must be Update. If an element
                // is missing, SelectSingleNode returns null and reading InnerText throws, which
                // the callers log.
                var version = updateInfo.DocumentElement.SelectSingleNode("/Update/LatestVersion").InnerText;
                var package = updateInfo.DocumentElement.SelectSingleNode("/Update/Package").InnerText;
                var reference = updateInfo.DocumentElement.SelectSingleNode("/Update/Reference").InnerText;

                return new VersionInfo(version, package, reference);
            }
            finally
            {
                File.Delete(tempFile);
            }
        }

        private VersionInfo GetCurrentVersionInfo()
        {
            // GetEntryAssembly returns null when the process was not started from a managed
            // executable, for example under some unmanaged hosts.
            var assembly = Assembly.GetEntryAssembly();

            if (assembly == null)
            {
                return new VersionInfo("10000.0.0.0", string.Empty, string.Empty);
            }

            var assemblyName = assembly.GetName();

            return new VersionInfo(assemblyName.Version);
        }
    }
}
