/*
 * Shared base for tab presenters that show one TFS work item in an IWorkItemView. Subclasses fill
 * the protected _dataSource and _server fields and implement HandleWorkItemDataChanged. The base
 * supplies the save flow, a bar caption built from the item's type, title and dirty state, and a
 * FieldChanged handler that subclasses attach to the item. Saving disables the view and calls
 * WorkItem.Save. On success it calls HandleWorkItemDataChanged so the subclass can refresh its
 * captions and commands.
 */
using System;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.WorkItems;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public abstract class BaseWorkItemPresenter : TabPresenterBase<IWorkItemView>
    {
         #region ctor

        protected BaseWorkItemPresenter(IWorkItemView view, IWorker worker, IMonitService monitService, IMenuService menuService, ILogger logger)
            :base(view, worker, menuService, logger)
        {
            MonitService = monitService;
        }
        #endregion

        #region Protected fields

        /// <summary>
        /// The work item being shown. It is null until a subclass assigns it, and SetBarCaption
        /// does nothing while it is null.
        /// </summary>
        protected WorkItem _dataSource;

        protected ServerDescriptor _server;

        #endregion

        #region Protected methods

        /// <summary>
        /// Called after a successful save and on each field change that carries a non-null Field.
        /// Subclasses refresh captions and command state here.
        /// </summary>
        protected abstract void HandleWorkItemDataChanged();

        #endregion

        #region Protected properties

        protected IMonitService MonitService { get; private set; }
        
        #endregion

        #region Public methods

        public override string GetCaption()
        { 
            return string.Empty;
        }

        public override void HandleClose()
        {
        }

        /// <summary>
        /// Failures are reported by kind. Connection and validation errors put the item's title
        /// into an unable-to-save caption and are logged. Any other exception restores the normal
        /// caption through SetBarCaption and reports an internal error. The finally block
        /// re-enables the view in every case.
        /// </summary>
        public override void HandleSave()
        {
            try
            {
                View.SetCaption(Captions.BarWorkItemSaving);
                MonitService.ShowStatusMessage(string.Format(Messages.MsgSavingWorkItem, _dataSource.Title), MessageSeverity.Information);

                View.Disable();
                _dataSource.Save();
                MonitService.ClearStatusMessage();
                HandleWorkItemDataChanged();
            }
            catch (ConnectionException e)
            {
                View.SetCaption(string.Format(Captions.BarWorkItemUnableToSave, _dataSource.Title));
                MonitService.ShowStatusMessage(Messages.MsgCantConnectToServer, MessageSeverity.Error); 
                
                Logger.WriteException(e);
            }
            catch (ValidationException e)
            {
                View.SetCaption(string.Format(Captions.BarWorkItemUnableToSave, _dataSource.Title));
                MonitService.ShowStatusMessage(string.Format(Messages.MsgInvalidWorkItem, e.Message), MessageSeverity.Warning);

                Logger.WriteException(e);
            }
            catch (Exception e)
            {
                SetBarCaption();
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(e);
            }
            finally
            {
                View.Enable();
            }
        }

        public override bool IsEqualTo(ITabPresenter presenter)
        {
            return this.Equals(presenter);
        }

        #endregion

        #region Protected methods

        protected void SetBarCaption()
        {
            if (_dataSource == null) return;

            // The type-and-title text is built first; if the item has unsaved edits, the
            // pending-edit format wraps that whole text. So the dirty marker surrounds the full
            // caption.
            var caption = string.Format(Captions.BarWorkItemNormal, _dataSource.Type.Name, _dataSource.Title);
            if(_dataSource.IsDirty) caption = string.Format(Captions.BarWorkItemPendingEdit, caption);

            View.SetCaption(caption);
        }

        protected void HandleWorkItemFieldChanged(object sender, WorkItemEventArgs e)
        {
            // Events without a field are ignored, so only real field edits trigger a caption and
            // command refresh.
            if (e.Field == null)
                return;

            HandleWorkItemDataChanged();
            InvalidateHandledCommands();
        }

        #endregion

        public override bool IsDirty
        {
            get { return _dataSource.IsDirty; }
        }
    }
}
