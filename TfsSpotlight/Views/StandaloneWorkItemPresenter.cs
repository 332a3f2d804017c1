/*
 * Presenter for a work item opened in its own tab, either fetched by id from a server or handed in
 * already built. Initialize records the id and the server and registers the refresh and save
 * activators. HandleLoad then fetches the item through the server repository, or shows the one
 * supplied, and records it in history. It closes the tab if no item results. Load, refresh, save
 * and close each run between Worker.BeginWork and EndWork, and return at once when BeginWork
 * returns false. Field changes refresh the bar and tab captions.
 */
using System;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;
using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Views
{
    [Pluggable("StandaloneWorkItemPresenter")]
    [Author("Jan Kowalski")]
    public class StandaloneWorkItemPresenter : BaseWorkItemPresenter, IStandaloneWorkItemPresenter
    {
        
        private ITfsServerRepository TfsServerRepository { get; set; }
        private IHistoryService HistoryService { get; set; }

        public int WorkItemId { get; private set; }
        private ITabsService TabsService { get; set; }

        public ProjectDescriptor Project
        {
            get { return _dataSource == null ? null : new ProjectDescriptor(_dataSource.Project.Name, _server); }
        }

        #region Ctor
        public StandaloneWorkItemPresenter(IWorkItemView view,
                                           ITfsServerRepository tfsServerRepository,
                                           IHistoryService historyService,
                                           IMonitService monitService,
                                           IMenuService menuService,
                                           IWorker worker,
                                           ILogger logger,
                                           ITabsService tabsService)
            :base(view, worker, monitService, menuService, logger)
        {
            TfsServerRepository = tfsServerRepository;
            HistoryService = historyService;
            TabsService = tabsService;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Loads nothing; HandleLoad must follow. IsEqualTo and the refresh activator both use this
        /// id. With an id of zero or below, refresh stays off and the tab never matches another
        /// presenter.
        /// </summary>
        public void Initialize(int workItemId, ServerDescriptor server)
        {
            _server = server;
            WorkItemId = workItemId;

            MenuService.RegisterCommandActivator("cmd://application/tab/refresh").Context(this).Activator(ActivateRefreshCommand).Commit();
            MenuService.RegisterCommandActivator("cmd://application/tab/save").Context(this).Activator(ActivateSaveCommand).Commit();
        }

        /// <summary>
        /// Shows an item already in hand (a new one has no id yet); HandleLoad does not fetch it.
        /// </summary>
        public void Initialize(WorkItem workItem, ServerDescriptor server)
        {
            // The item is stored before the id-based overload runs, so HandleLoad later finds
            // _dataSource set and calls Show instead of Load.
            _dataSource = workItem;
            Initialize(workItem.Id, server);
        }

        private bool ActivateRefreshCommand()
        {
            // Refresh fetches by id, so it stays off for an item that has not been saved yet,
            // whose id is 0.
            return DefaultCommandActivator() && WorkItemId > 0;
        }

        private bool ActivateSaveCommand()
        {
            return DefaultCommandActivator() && _dataSource != null && _dataSource.IsDirty;
        }

        public override void HandleClose()
        {
            if (!Worker.BeginWork()) return;

            try
            {
                // Only an item with unsaved edits prompts the user. Its FieldChanged handler is
                // detached first, so no caption updates fire while the tab closes. Answering No
                // drops the edits.
                if (_dataSource != null && _dataSource.IsDirty)
                {
                    _dataSource.FieldChanged -= HandleWorkItemFieldChanged;

                    var userAnswer = MonitService.ShowQuestion(string.Format(Messages.QuestionSaveEditedWorkItemsWhileClosingQuery, _dataSource.Title), MessageBoxButtons.YesNo);
                    // Calling base.HandleSave instead of this class's override avoids a second
                    // BeginWork inside the work already begun here.
                    if (userAnswer == DialogResult.Yes)
                        base.HandleSave();
                }
            }
            finally
            {
                Worker.EndWork();
            }
        }

        public override void HandleLoad()
        {
            if (!Worker.BeginWork()) return;
            InvalidateHandledCommands();

            try
            {
                View.Disable();
                Tab.SetCaption(Captions.TabWorkItemLoading);
                View.SetCaption(Captions.BarWorkItemLoadingUnknown);
                MonitService.ShowStatusMessage(string.Format(Messages.MsgLoadingWorkItem, WorkItemId, _server.Name), MessageSeverity.Retrieving);
                MonitService.StartUnknownProgress();
                
                // An item given through Initialize(WorkItem, ...) is shown as it is; otherwise it
                // is fetched by WorkItemId. The history entry is added only after the item is in
                // place.
                if (_dataSource == null) Load(); else Show();
                RegisterInHistory();
            }
            catch (Exception e)
            {
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(e);
            }
            finally
            {
                MonitService.StopProgress();
                View.Enable();
                Worker.EndWork();
                InvalidateHandledCommands();

                // A null item at this point, because it was not found or the fetch threw, closes
                // the tab.
                if (_dataSource == null)
                    TabsService.CloseTab(this);
            }

        }

        private void Load()
        {
            // Replaces _dataSource with a new object from the server. A null result is reported as
            // not found, and the caller's finally block then closes the tab.
            _dataSource = TfsServerRepository.GetServer(_server).GetWorkItem(WorkItemId);
            if (_dataSource == null)
            {
                MonitService.ShowStatusMessage(string.Format(Messages.MsgWorkItemNotFound, WorkItemId, _server.Name), MessageSeverity.Error);
                return;
            }

            Show();
        }

        private void Show()
        {
            _dataSource.FieldChanged -= HandleWorkItemFieldChanged;
            _dataSource.FieldChanged += HandleWorkItemFieldChanged;

            View.Invoker.RunInControlsThread(() => View.GetWorkItemControl().Item = _dataSource);
            HandleWorkItemDataChanged();

            MonitService.ClearStatusMessage();
        }

        /// <summary>
        /// Every item opened in its own tab goes to the history; a new item has no id to open again.
        /// </summary>
        private void RegisterInHistory()
        {
            if (_dataSource == null || _dataSource.Id == 0) return;

            // Each entry is stamped with the current local time and followed by the history
            // refresh command, so the history list picks it up.
            HistoryService.RegisterOperation(new HistoryEntry { Id = _dataSource.Id, Title = _dataSource.Title, Server = _server, ModificationDate = DateTime.Now });
            MenuService.RunCommand("cmd://application/history/refresh");
        }

        /// <summary>
        /// Refresh discards the current object: Load fetches a new one by id and subscribes to it
        /// through Show, so unsaved edits on the old object are not carried over. If the fetch
        /// returns null, the tab closes.
        /// </summary>
        public override void HandleRefresh()
        {
            if (!Worker.BeginWork()) return;
            InvalidateHandledCommands();

            try
            {
                View.Disable();
                Tab.SetCaption(Captions.TabWorkItemRefreshing);
                View.SetCaption(string.Format(Captions.BarWorkItemRefreshing, _dataSource.Title));
                MonitService.ShowStatusMessage(string.Format(Messages.MsgRefreshingWorkItem, _dataSource.Title), MessageSeverity.Retrieving);
                MonitService.StartUnknownProgress();
                
                Load();
            }
            catch (Exception e)
            {
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(e);
            }
            finally
            {
                MonitService.StopProgress();
                View.Enable();
                Worker.EndWork();
                InvalidateHandledCommands();
                if (_dataSource == null)
                    TabsService.CloseTab(this);
            }
        }
        
        /// <summary>
        /// The tab caption shows the item's id, which stays 0 for a new item until a save assigns
        /// one.
        /// </summary>
        public override string GetCaption()
        {
            return string.Format(Captions.TabWorkItemNormal, _dataSource.Id);
        }


        /// <summary>
        /// Wraps the base save in BeginWork and EndWork. Nothing is caught here because
        /// base.HandleSave catches and reports every exception itself. Copying the id back lets
        /// refresh, IsEqualTo and history use a newly saved item.
        /// </summary>
        public override void HandleSave()
        {
            if (!Worker.BeginWork()) return;
            InvalidateHandledCommands();

            try
            {
                base.HandleSave();
                // A new item gets its id from the save.
                if (_dataSource != null) WorkItemId = _dataSource.Id;
            }
            finally
            {
                Worker.EndWork();
                InvalidateHandledCommands();
            }
        }
        #endregion

        /// <summary>
        /// Only the bar and tab captions are refreshed, and there is no parent to notify. The
        /// callers re-evaluate the command state.
        /// </summary>
        protected override void HandleWorkItemDataChanged()
        {
            SetBarCaption();
            Tab.RefreshCaption();
        }

        /// <summary>
        /// Two standalone tabs match when their servers are Equals and they share the same positive
        /// id. For example, two tabs for item 42 on one server are equal. Two new items with id 0
        /// never match, so each keeps its own tab.
        /// </summary>
        public override bool IsEqualTo(ITabPresenter presenter)
        {
            if (presenter == this) return true;
            if (!(presenter is StandaloneWorkItemPresenter)) return false;
            var other = presenter as StandaloneWorkItemPresenter;

            return other._server.Equals(_server) &&
                   other.WorkItemId.Equals(WorkItemId) && WorkItemId > 0;
        }
    }
}
