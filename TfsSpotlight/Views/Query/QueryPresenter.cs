/*
 * Backs one query tab. HandleLoad runs the query through the server's manager, shows the rows and
 * applies the layout saved for this query. A change of the selected row goes through the workitem
 * load command to HandleLoadWorkItem, which hands the row's work item to the embedded presenter
 * whose form sits under the grid. Save, refresh and save-all go through RunWork, which brackets
 * them with the worker and then refreshes rows, caption and commands. DataSource and
 * _shownWorkItem are reached from the UI thread and from pool threads, and Initialize must run
 * first because Query, Server and the command activators come from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Exceptions;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.Query
{
    /// <summary>
    /// A query tab: runs its query off the UI thread, lists the result and keeps the selected work
    /// item's form filled below it.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("QueryPresenter")]
    public class QueryPresenter : TabPresenterBase<IQueryView>, IQueryPresenter
    {
        private const string SEARCH_QUERY = "SELECT [System.Id], [System.Title], [System.State] FROM WorkItems WHERE [System.TeamProject] = @project AND [System.Title] CONTAINS '{0}'";

        /// <summary>
        /// Holds the details form under the grid; it is initialized with this presenter and follows
        /// this tab's activation, deactivation and command invalidation.
        /// </summary>
        private readonly IEmbeddedWorkItemPresenter _workItemPresenter;

        /// <summary>
        /// Set by HandleClose: the grid's last selection changes load nothing.
        /// </summary>
        private bool _closed;

        /// <summary>
        /// The item in the form; a selection change to the same item loads nothing.
        /// </summary>
        private WorkItem _shownWorkItem;
        /// <summary>
        /// Guards the check-and-set of _shownWorkItem, since the load command can reach it from
        /// more than one thread.
        /// </summary>
        private readonly object _sync = new object();

        private ITfsServerRepository TfsServerRepository { get; set; }
        private IUserSettingsService UserSettingsService { get; set; }
        private IMonitService MonitService { get; set; }

        public QueryPresenter(IQueryView view, IEmbeddedWorkItemPresenter workItemPresenter, ITfsServerRepository tfsServerRepository,
                              IUserSettingsService userSettingsService, IMonitService monitService, IWorker worker, IMenuService menuService, ILogger logger)
            : base(view, worker, menuService, logger)
        {
            _workItemPresenter = workItemPresenter;
            TfsServerRepository = tfsServerRepository;
            UserSettingsService = userSettingsService;
            MonitService = monitService;
        }

        #region Properties

        public QueryDescriptor Query { get; private set; }

        public QueryResult DataSource { get; private set; }

        public ProjectDescriptor Project
        {
            get { return Query.Project; }
        }

        public ServerDescriptor Server
        {
            get { return Query.Project.Server; }
        }

        /// <summary>
        /// Returns 0 when no row is selected or the selection lies outside the current result, so
        /// callers test with &gt; 0.
        /// </summary>
        public int SelectedWorkItemId
        {
            get
            {
                var workItem = GetSelectedWorkItem();
                return workItem == null ? 0 : workItem.Id;
            }
        }

        public int WorkItemId
        {
            get { return SelectedWorkItemId; }
        }

        /// <summary>
        /// True when any row of the current result has unsaved edits, not only the row in the form;
        /// the saveAll activator rests on it.
        /// </summary>
        public override bool IsDirty
        {
            get { return GetDirtyWorkItems().Count > 0; }
        }

        #endregion

        #region Initialization

        public void Initialize(QueryDescriptor query)
        {
            Query = query;
            View.AttachPresenter(this);
            _workItemPresenter.Initialize(Server, this);
            View.FillDetailsForm(_workItemPresenter.Control);

            // Each activator also requires DefaultCommandActivator, and Context(this) ties the
            // registration to this tab.
            RegisterActivator("cmd://application/query/next", () => DefaultCommandActivator() && View.CanMoveToNextWorkItem);
            RegisterActivator("cmd://application/query/prevoius", () => DefaultCommandActivator() && View.CanMoveToPreviousWorkItem);
            RegisterActivator("cmd://application/query/saveAll", () => DefaultCommandActivator() && IsDirty);
            RegisterActivator("cmd://application/tab/refresh", DefaultCommandActivator);
            RegisterActivator("cmd://application/query/openChart", () => DefaultCommandActivator() && DataSource != null);
        }

        /// <summary>
        /// A title search in the project; every search shares the empty guid's layout.
        /// </summary>
        public void Initialize(string searchText, ProjectDescriptor project)
        {
            // Doubling keeps the text inside the string literal: a search for it's becomes
            // CONTAINS 'it''s'.
            var text = string.Format(SEARCH_QUERY, searchText.Replace("'", "''"));
            // The raw search text, not the escaped one, becomes the query's name and so the tab
            // caption.
            Initialize(new QueryDescriptor(searchText, Guid.Empty, text, false, project));
        }

        private void RegisterActivator(string command, Func<bool> activator)
        {
            MenuService.RegisterCommandActivator(command).Context(this).Activator(activator).Commit();
        }

        #endregion

        #region Tab

        public override string GetCaption()
        {
            return Query.Name;
        }

        /// <summary>
        /// Tabs compare by query descriptor: another QueryPresenter over an equal descriptor
        /// matches, and a presenter of any other type never does.
        /// </summary>
        public override bool IsEqualTo(ITabPresenter presenter)
        {
            var other = presenter as QueryPresenter;
            return other != null && Equals(other.Query, Query);
        }

        public override void HandleActivation()
        {
            base.HandleActivation();
            _workItemPresenter.HandleActivation();
        }

        public override void HandleDeactivation()
        {
            base.HandleDeactivation();
            _workItemPresenter.HandleDeactivation();
        }

        public override void InvalidateHandledCommands()
        {
            base.InvalidateHandledCommands();
            _workItemPresenter.InvalidateHandledCommands();
        }

        /// <summary>
        /// Runs the query (on a pool thread: the tabs service and the refresh command call it so)
        /// and selects the first row, which loads its work item.
        /// </summary>
        public override void HandleLoad()
        {
            // When BeginWork refuses, nothing is shown or changed and no row is selected.
            if (!Worker.BeginWork()) return;
            InvalidateHandledCommands();
            // Fetched before the try so the connection-lost handler can report to the same
            // manager.
            var manager = TfsServerRepository.GetServer(Server);

            try
            {
                RefreshTabCaption();
                View.HideMessage();
                View.DisableResultGrid();
                View.StartResultGridProgress();
                View.SetQueryCaption(Query.Name, string.Format(Messages.MsgRunningQuery, Query.Name));

                // DataSource is replaced only when RunQuery returns; if it throws, the previous
                // result stays in DataSource.
                DataSource = manager.RunQuery(Query);
                View.DisplayResult(DataSource);
                // A null result leaves the count line empty instead of reading Result.Count.
                View.SetQueryCaption(Query.Name, DataSource == null ? string.Empty : string.Format(Messages.MsgQueryResultCount, DataSource.Result.Count));
                View.ApplayLayoutState(UserSettingsService.LoadQueryLayoutState(Query));
            }
            catch (QueryValidationException e)
            {
                ShowError(e);
            }
            catch (TFS.CouldNotConnectToTfsServerException e)
            {
                manager.ReportConnectionLost();
                ShowError(e);
            }
            catch (Exception e)
            {
                // Any other failure shows only a generic status message; its details go to the
                // log, not to the query view.
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(e);
            }
            finally
            {
                // The form shows only while there are rows to select.
                if (DataSource != null && DataSource.Result.Count > 0) View.ShowDetails(); else View.HideDetails();
                View.StopResultGridProgress();
                View.EnableResultGrid();
                Worker.EndWork();
                InvalidateHandledCommands();
            }

            // Runs after the finally block, so also after a failed query.
            View.SelectFirstQueryResult();
        }

        /// <summary>
        /// Saves the selected work item.
        /// </summary>
        public override void HandleSave()
        {
            RunWork(_workItemPresenter.HandleSave);
        }

        /// <summary>
        /// Keeps the splitter of this query and offers to save the edited work items.
        /// </summary>
        public override void HandleClose()
        {
            // Set first, so selection changes and loads that arrive while the tab closes are
            // ignored.
            _closed = true;
            // The layout is saved before the question, so it is kept whatever the answer.
            UserSettingsService.SaveQueryLayoutState(View.GetLayoutState(), Query);

            var dirty = GetDirtyWorkItems();
            if (dirty.Count == 0) return;

            // The question lists the edited items by title, joined with commas.
            var question = string.Format(Messages.QuestionSaveEditedWorkItemsWhileClosingQuery, string.Join(", ", dirty.Select(w => w.Title)));
            // On No nothing is saved.
            if (MonitService.ShowQuestion(question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                TfsServerRepository.GetServer(Server).SaveWorkItems(dirty);
        }

        #endregion

        #region Work items

        public void HandleSelectNextWorkItem()
        {
            View.SelectNextWorkItem();
            View.EnsureSelectedRowVisible();
        }

        public void HandleSelectPreviousWorkItem()
        {
            View.SelectPrevoiusWorkItem();
            View.EnsureSelectedRowVisible();
        }

        /// <summary>
        /// Called on the UI thread; the item is loaded by the load command on a pool thread.
        /// </summary>
        public void HandleSelectedWorkItemChanged()
        {
            if (_closed) return;

            // Commands are asked again before the load because several of them depend on the
            // selected row.
            InvalidateHandledCommands();
            MenuService.RunCommand("cmd://application/workitem/load");
        }

        public void HandleLoadWorkItem()
        {
            var workItem = GetSelectedWorkItem();
            lock (_sync)
            {
                // An empty selection, or the item already in the form, leaves the form as it is;
                // _closed is checked again because the load command may run after HandleClose.
                if (workItem == null || workItem == _shownWorkItem || _closed) return;
                _shownWorkItem = workItem;
            }

            // Loaded outside the lock, so a slow load does not hold up other callers of the lock.
            _workItemPresenter.HandleLoad(workItem);
        }

        public void HandleRefreshWorkItem()
        {
            RunWork(_workItemPresenter.HandleRefresh);
        }

        public void HandleSaveAll()
        {
            RunWork(() =>
            {
                // The item in the form saves through its presenter, so its caption follows.
                var dirty = GetDirtyWorkItems();
                // Remove returns true only when the shown item is among the dirty ones. For
                // example, with rows 3, 7 and 9 edited and 7 shown, 7 saves through the form and 3
                // and 9 go in one SaveWorkItems call.
                if (_shownWorkItem != null && dirty.Remove(_shownWorkItem)) _workItemPresenter.HandleSave();
                TfsServerRepository.GetServer(Server).SaveWorkItems(dirty);
            });
        }

        public void HandleWorkItemDoubleClicked()
        {
            if (SelectedWorkItemId > 0)
                MenuService.RunCommand("cmd://application/query/openWorkItem");
        }

        public void HandleDetailsPanelDoubleClick()
        {
            HandleWorkItemDoubleClicked();
        }

        /// <summary>
        /// The form reports an edit, a save or a refresh: the rows, the caption and the commands follow.
        /// </summary>
        public void HandleWorkItemDataChanged()
        {
            View.UpdateResultGridRows();
            RefreshTabCaption();
            InvalidateHandledCommands();
        }

        public bool EmbeddedWorkItemCommandsAcivator()
        {
            return DefaultCommandActivator();
        }

        #endregion

        #region Private methods

        private void RunWork(Action work)
        {
            if (!Worker.BeginWork()) return;
            InvalidateHandledCommands();

            try
            {
                // An exception from work is not caught here; it propagates after the finally block
                // has released the worker and refreshed the view.
                work();
            }
            finally
            {
                Worker.EndWork();
                View.UpdateResultGridRows();
                RefreshTabCaption();
                InvalidateHandledCommands();
            }
        }

        private void ShowError(Exception exception)
        {
            // Clears the row-count line so a count from an earlier run does not stay beside the
            // error.
            View.SetQueryCaption(Query.Name, string.Empty);
            View.ShowError(exception.Message);
            MonitService.ShowStatusMessage(exception.Message, MessageSeverity.Error);
        }

        private WorkItem GetSelectedWorkItem()
        {
            // Copied once so the null test and the indexing see the same result even if HandleLoad
            // replaces DataSource on another thread.
            var result = DataSource;
            var index = View.GetSelectedWorkItemIndex();

            // With 5 rows, index 4 gives the last item, and index 5 or -1 gives null.
            return result == null || index < 0 || index >= result.Result.Count ? null : result.Result[index];
        }

        private List<WorkItem> GetDirtyWorkItems()
        {
            var result = DataSource;
            // A new list is returned on each call, so callers may remove from it, as HandleSaveAll
            // does.
            return result == null ? new List<WorkItem>() : result.Result.Where(w => w.IsDirty).ToList();
        }

        #endregion
    }
}
