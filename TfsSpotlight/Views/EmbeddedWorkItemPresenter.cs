/*
 * Presenter for a work item shown inside a query tab rather than in a tab of its own. The owning
 * IQueryPresenter passes the server and itself to Initialize, then hands items in through
 * HandleLoad(WorkItem); the parameterless HandleLoad does nothing. Refresh and save are gated by
 * the parent's EmbeddedWorkItemCommandsAcivator. Each data change is passed back to the parent
 * through HandleWorkItemDataChanged. The parent can also switch the view and the commands on or
 * off directly.
 */
using System;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Query;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    [Pluggable("EmbeddedWorkItemPresenter")]
    public class EmbeddedWorkItemPresenter : BaseWorkItemPresenter, IEmbeddedWorkItemPresenter
    {
        #region Ctor

        public EmbeddedWorkItemPresenter(IWorkItemView view, IMonitService monitService, IMenuService menuService, IWorker worker, ILogger logger)
            : base(view, worker, monitService, menuService, logger)
        {
        }
        #endregion

        #region Private fields

        private IQueryPresenter _parent;

        #endregion

        #region Public methods

        /// <summary>
        /// Must run before HandleLoad or any command, because the activators and
        /// HandleWorkItemDataChanged call the parent stored here. Both command activators are
        /// registered with this presenter as their context.
        /// </summary>
        public void Initialize(ServerDescriptor server, IQueryPresenter parent)
        {
            _server = server;
            _parent = parent;

            View.SetCaption(string.Empty);
            MenuService.RegisterCommandActivator("cmd://application/workitem/refresh").Context(this).Activator(ActivateRefreshCommand).Commit();
            MenuService.RegisterCommandActivator("cmd://application/tab/save").Context(this).Activator(ActivateSaveCommand).Commit();
        }

        private bool ActivateRefreshCommand()
        {
            // Commands stay off while the parent query is busy (or not the active tab), so a
            // refresh cannot overlap query work.
            return _parent.EmbeddedWorkItemCommandsAcivator() && _dataSource != null;
        }

        /// <summary>
        /// Save is enabled only when the parent allows it, an item is loaded, and that item has
        /// unsaved edits.
        /// </summary>
        private bool ActivateSaveCommand()
        {
            return _parent.EmbeddedWorkItemCommandsAcivator() && _dataSource != null && _dataSource.IsDirty;
        }

        /// <summary>
        /// A null item is ignored and the previous item stays in place. Otherwise the item is bound
        /// to the work item control on the controls thread, then the caption, the commands and the
        /// parent are refreshed.
        /// </summary>
        public void HandleLoad(WorkItem dataSource)
        {
            if (dataSource == null) return;
            _dataSource = dataSource;

            View.SetCaption(string.Format(Captions.BarWorkItemLoading, _dataSource.Title));
            MonitService.ShowStatusMessage(string.Format(Messages.MsgLoadingWorkItem, _dataSource.Id, _server.Name), MessageSeverity.Retrieving);

            View.Disable();
            // assure single subscribtion
            _dataSource.FieldChanged -= HandleWorkItemFieldChanged;
            _dataSource.FieldChanged += HandleWorkItemFieldChanged;
            View.Enable();

            View.Invoker.RunInControlsThread(() => View.GetWorkItemControl().Item = _dataSource);

            HandleWorkItemDataChanged();
            MonitService.ClearStatusMessage();
        }
        
        public override void HandleLoad()
        {
        }

        public override void HandleRefresh()
        {
            try
            {
                View.SetCaption(Captions.BarWorkItemRefreshingUnknown);
                MonitService.ShowStatusMessage(string.Format(Messages.MsgRefreshingWorkItem, _dataSource.Title), MessageSeverity.Retrieving);

                View.Disable();
                // SyncToLatest updates the existing item object in place, so no rebinding to the
                // control follows; only the captions, the commands and the parent are refreshed.
                _dataSource.SyncToLatest();
                MonitService.ClearStatusMessage();

                HandleWorkItemDataChanged();
            }
            catch (ConnectionException e)
            {
                View.SetCaption(string.Format(Captions.BarWorkItemUnableToRefresh, _dataSource.Title));
                MonitService.ShowStatusMessage(Messages.MsgCantConnectToServer, MessageSeverity.Error);
                Logger.WriteException(e);
            }
            finally
            {
                View.Enable();
            }
        }

        #endregion

        /// <summary>
        /// Unlike the standalone presenter, this also re-evaluates its own commands and notifies
        /// the parent query of the change.
        /// </summary>
        protected override void HandleWorkItemDataChanged()
        {
            SetBarCaption();
            InvalidateHandledCommands();
            _parent.HandleWorkItemDataChanged();
        }

        public void DisableView()
        {
            View.Disable();
        }

        public void EnableView()
        {
            View.Enable();
        }

        /// <summary>
        /// Disables every command registered with this presenter as context, which includes refresh
        /// and save.
        /// </summary>
        public void DisableHandledCommands()
        {
            MenuService.DisableCommands(this);
        }
    }
}
