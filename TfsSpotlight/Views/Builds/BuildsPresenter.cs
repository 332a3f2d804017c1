/*
 * Shows the builds of one build descriptor in a tab. Initialize stores the descriptor and
 * registers the refresh command. HandleLoad then asks the repository for that descriptor's server
 * and fills the view with its builds, or with an empty list and a warning when the server is
 * missing or not connected. Initialize must run before the first load, because GetCaption,
 * HandleLoad and IsEqualTo all read BuildDescriptor.
 */
using System;
using System.Collections.Generic;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Builds
{
    /// <summary>
    /// The builds tab of one build type. Loading runs off the UI thread (the tab service queues
    /// it), so the server is asked only there; refresh loads again.
    /// </summary>
    [Pluggable("BuildsPresenter")]
    [Author("Jan Nowak")]
    public class BuildsPresenter : TabPresenterBase<IBuildsView>, IBuildsPresenter
    {
        private ITfsServerRepository ServerRepository { get; set; }
        /// <summary>
        /// Set only by Initialize; until then it is null.
        /// </summary>
        private BuildDescriptor BuildDescriptor { get; set; }

        public BuildsPresenter(IBuildsView view, IWorker worker, IMenuService menuService, ILogger logger,
                               ITfsServerRepository serverRepository)
            : base(view, worker, menuService, logger)
        {
            ServerRepository = serverRepository;
        }

        public void Initialize(BuildDescriptor buildDescriptor)
        {
            BuildDescriptor = buildDescriptor;
            MenuService.RegisterCommandActivator("cmd://application/tab/refresh")
                .Activator(DefaultCommandActivator).Context(this).Commit();
        }

        /// <summary>
        /// A server that is not connected gives an empty list and says so above it.
        /// </summary>
        public override void HandleLoad()
        {
            // When BeginWork refuses, the load is skipped without touching the view. The return
            // sits before the try, so EndWork is not called for work that never began.
            if (!Worker.BeginWork()) return;
            // Commands are invalidated here and again in finally, so the shell re-checks the
            // registered activators once the work has begun and again once it has ended.
            InvalidateHandledCommands();
            try
            {
                RefreshTabCaption();
                View.HideMessage();
                View.StartProgress();
                var server = ServerRepository.GetServer(BuildDescriptor.Project.Server);
                // A descriptor the repository does not know gives null. It is treated like a
                // disconnected server, not as an error.
                if (server == null || !server.IsConnected)
                {
                    View.DataSource = new List<BuildDataDescriptor>();
                    View.ShowWarning(string.Format(Messages.MsgServerNotConnected, BuildDescriptor.Project.Server.Name));
                    // Returning inside the try still runs finally, so the progress bar stops and
                    // the work ends.
                    return;
                }
                View.DataSource = server.GetBuilds(BuildDescriptor);
                View.Deselect();
            }
            catch (Exception ex)
            {
                // Any failure, including one from GetBuilds, is logged and shown as a generic
                // error. The grid keeps its earlier rows, since DataSource is not set.
                Logger.WriteException(ex);
                View.ShowError(Messages.MsgInternalError);
            }
            finally
            {
                View.StopProgress();
                Worker.EndWork();
                InvalidateHandledCommands();
            }
        }

        public override bool IsDirty
        {
            get { return false; }
        }

        public override string GetCaption()
        {
            return string.Format(Captions.TabBuilds, BuildDescriptor.Name);
        }

        public override void HandleSave()
        {
        }

        public override void HandleClose()
        {
        }

        public override bool IsEqualTo(ITabPresenter presenter)
        {
            var other = presenter as BuildsPresenter;
            // Two tabs match only when both are BuildsPresenter instances with equal descriptors.
            // A null argument or another presenter type gives false.
            return other != null && Equals(other.BuildDescriptor, BuildDescriptor);
        }
    }
}
