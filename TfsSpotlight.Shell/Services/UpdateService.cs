/*
 * Checks for and downloads newer releases of the running program, doing all the work on
 * thread-pool threads through the async service. CheckForUpdates downloads an XML manifest and
 * compares its version with the entry assembly's. When the remote version is greater, it shows a
 * monit message whose action is InstallUpdate. InstallUpdate reads the manifest again and
 * downloads the package it names to a fixed file in the working directory; on completion it offers
 * a restart that goes through the application controller. Failures are logged, and during
 * installation they also delete the package file and show an error message.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

using SR = Lorlatra.TfsSpotlight.Shell.Properties.Messages;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [Pluggable("UpdateService")]
    [Author("Sample Author")]
    public class UpdateService : IUpdateService
    {
        #region Private Properties

        private ILogger Logger { get; set; }
        private IMonitService MonitService { get; set; }

        private IAsyncService AsyncService { get; set; }

        private IApplicationController ApplicationController { get; set; }

        #endregion

        #region Private Fields

        /// <summary>
        /// When the UpdateSource app setting is present, it replaces the built-in manifest address.
        /// </summary>
        private readonly string _updateSource = ConfigurationManager.AppSettings["UpdateSource"] ?? "https://updates.example/TfsSpotlight/Update.xml";
        /// <summary>
        /// The name is relative, so the package lands in the process's current working directory.
        /// </summary>
        private readonly string _packageTempFileName = "UpdatePackage.zip";

        #endregion

        #region Constructors

        public UpdateService(ILogger logger, IMonitService monitService, IAsyncService asyncService, IApplicationController applicationController)
        {
            Logger = logger;
            MonitService = monitService;

            AsyncService = asyncService;
            ApplicationController = applicationController;
        }

        #endregion

        #region Public Methods

        public void CheckForUpdates()
        {
            AsyncService.QueueInPool(() =>
            {
                Logger.WriteActivity(SR.LogCheckingForUpdates);

                try
                {
                    var remoteVersionInfo = GetRemoteVersionInfo();
                    var currentVersionInfo = GetCurrentVersionInfo();

                    Logger.WriteInformation(string.Format(SR.LogCurrentVersion, currentVersionInfo.Version));
                    Logger.WriteInformation(string.Format(SR.LogRemoteVersion, remoteVersionInfo.Version));

                    // Uses the comparison VersionInfo defines; an equal or older remote version
                    // only logs that the latest version is running.
                    if(remoteVersionInfo > currentVersionInfo)
                    {
                        MonitService.ShowMonitMessage(string.Format(SR.MsgNewUpdateFound, remoteVersionInfo.Version, currentVersionInfo.Version), InstallUpdate);
                    }
                    else
                    {
                        Logger.WriteInformation(SR.MsgRunningLatsetVersion);
                    }
                }
                catch (WebException exception)
                {
                    // A WebException means the manifest could not be fetched, so an extra error
                    // line says so before the exception chain is logged; neither failure is shown
                    // to the user.
                    Logger.WriteError(SR.MsgUpdateManifestNotFound);
                    Logger.WriteException(exception);
                }
                catch (Exception exception)
                {
                    Logger.WriteException(exception);
                }
            });
        }

        /// <summary>
        /// Under code access security, callers linking to this method must have full access to all
        /// local files.
        /// </summary>
        [FileIOPermissionAttribute(SecurityAction.LinkDemand, AllLocalFiles = FileIOPermissionAccess.AllAccess)]
        public void InstallUpdate()
        {
            AsyncService.QueueInPool(() =>
            {                 
                Logger.WriteActivity(SR.LogUpdatingApplication);

                try
                {
                    // The manifest is fetched again rather than reused from the check, so the
                    // package address comes from its current contents.
                    var remoteVersionInfo = GetRemoteVersionInfo();
                    // A relative or malformed package address throws here and ends up in the catch
                    // below.
                    var package = new Uri(remoteVersionInfo.Package);

                    // The package comes over the manifest's own transport, so an https manifest
                    // cannot hand the download over to plain http.
                    if (package.Scheme != new Uri(_updateSource).Scheme)
                        throw new WebException(SR.MsgUpdateError);

                    Logger.WriteActivity(SR.LogDownloadingPackage);
                    using (var client = new WebClient())
                    {
                        MonitService.ShowMonitMessage(SR.MsgDownloadingUpdate);

                        // The handler is attached before the download starts, so its completion is
                        // not missed.
                        client.DownloadFileCompleted += HandleUpdatePackageDownloadCompleted;
                        client.DownloadFileAsync(package, _packageTempFileName);
                    }
                }
                catch (Exception exception)
                {
                    Logger.WriteException(exception);
                    // File.Delete does not throw when the file does not exist, so this also works
                    // when the failure came before any download.
                    File.Delete(_packageTempFileName);
                    MonitService.ShowMonitMessage(SR.MsgUpdateError);
                }
            });
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs when the asynchronous download ends. On error it deletes the partial package and
        /// shows an error; otherwise it offers the user a restart.
        /// </summary>
        private void HandleUpdatePackageDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.WriteException(e.Error);
                File.Delete(_packageTempFileName);
                MonitService.ShowMonitMessage(SR.MsgUpdateError);
                return;
            }

            Logger.WriteActivity(SR.LogDownloadingComplete);
            MonitService.ShowMonitMessage(SR.MsgApplicationUpdated, RestartApplication);
        }

        /// <summary>
        /// Parameterless so it can be handed to ShowMonitMessage as a callback; the controller's
        /// restart closes the shell and starts the program again when the process exits.
        /// </summary>
        private void RestartApplication()
        {
            ApplicationController.RestartApplication();
        }

        /// <summary>
        /// Downloads the manifest to a temporary file and reads LatestVersion, Package and
        /// Reference under an Update root element. When one of these elements is absent,
        /// SelectSingleNode returns null and reading InnerText throws, which the callers' catch
        /// blocks log.
        /// </summary>
        private VersionInfo GetRemoteVersionInfo()
        {
            var temp = Path.GetTempFileName();

            // The temporary copy goes on every path, also when the download or the manifest fails.
            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadFile(_updateSource, temp);
                }

                var doc = new XmlDocument();
                // With no resolver, the document loads without fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(temp);

                if (doc.DocumentElement == null)
                {
                    return null;
                }

                var version = doc.DocumentElement.SelectSingleNode("/Update/LatestVersion").InnerText;
                var package = doc.DocumentElement.SelectSingleNode("/Update/Package").InnerText;
                var reference = doc.DocumentElement.SelectSingleNode("/Update/Reference").InnerText;

                return new VersionInfo(version, package, reference);
            }
            finally
            {
                File.Delete(temp);
            }
        }

        /// <summary>
        /// Returns the entry assembly's version. GetEntryAssembly can return null when the code is
        /// hosted from unmanaged code; then a fixed version string with empty package and reference
        /// is used instead.
        /// </summary>
        private static VersionInfo GetCurrentVersionInfo()
        {
            var assembly = Assembly.GetEntryAssembly();

            if (assembly == null)
            {
                return new VersionInfo("10000.0.0.0", string.Empty, string.Empty);
            }

            var name = assembly.GetName();
            return new VersionInfo(name.Version);
        }

        #endregion
    }
}
