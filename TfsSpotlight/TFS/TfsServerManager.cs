/*
 * Manages one server's connection and runs all work against it: connecting, listing projects,
 * running queries, loading and saving work items, and listing builds. An AutoResetEvent makes
 * those calls take turns, so one thread works on the server at a time, and IsWorking shows whether
 * a call is under way. IsConnected needs a kept, authenticated server and no reported loss.
 * Connect and project-listing failures become status messages, log entries and the Error event.
 * Several data calls log errors and return an empty or null result, and query validation and
 * connection errors are rethrown as the application's own exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.TeamFoundation;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Common;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Exceptions;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    [PluggableAttribute("TfsServerManager")]
    [Author("Sample Author")]
    public class TfsServerManager : ITfsServerManager
    {
        /// <summary>
        /// This is null while not connected. Connect sets it only after Authenticate succeeds, and
        /// DisposeServer clears it.
        /// </summary>
        private ITeamFoundationServer _server;
        /// <summary>
        /// Created signalled, so the first LockServer passes at once. Unlike a lock, it does not
        /// let the holding thread enter again, and Connecting, Disconnecting and RetrievingProjects
        /// are raised while it is held. Their handlers must therefore not call a locked method of
        /// this manager, or they wait forever.
        /// </summary>
        private readonly AutoResetEvent _serverSync = new AutoResetEvent(true);

        #region Dependency Injection

        private IMonitService MonitService { get; set; }
        private ILogger Logger { get; set; }
        private ITeamFoundationServerFactory TeamFoundationServerFactory { get; set; }
        private ICredentialsProvider CredentialsProvider { get; set; }

        public TfsServerManager(IMonitService monitService, ILogger logger, ITeamFoundationServerFactory teamFoundationServerFactory, ICredentialsProvider credentialsProvider)
        {
            MonitService = monitService;
            Logger = logger;
            TeamFoundationServerFactory = teamFoundationServerFactory;
            CredentialsProvider = credentialsProvider;
        }

        #endregion

        /// <summary>
        /// The repository sets this before first use. Connect, Disconnect and the status messages
        /// read it, so it must not be null by then.
        /// </summary>
        public ServerDescriptor ServerDescriptor { get; set; }
        public bool IsWorking { get; private set; }
        /// <summary>
        /// ReportConnectionLost sets this and only DisposeServer clears it, so a lost server stays
        /// not connected until Disconnect or Connect disposes it.
        /// </summary>
        public bool IsConnectionLost { get; private set; }

        public event EventHandler Connecting;
        public event EventHandler Connected;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler RetrievingProjects;
        public event EventHandler ProjectsRetrieved;
        public event EventHandler Disconnecting;
        public event EventHandler Disconnected;
        public event EventHandler ConnectionLost;
        public event EventHandler Reconnecting;
        public event EventHandler Reconnected;

        public void Connect()
        {
            var server = ServerDescriptor;
            // An already connected manager only shows a message and raises no events.
            if (IsConnected)
            {
                MonitService.ShowStatusMessage(String.Format(Messages.MsgAlreadyConnected, server.Name), MessageSeverity.Information);
                return;
            }

            LockServer();
            try
            {
                Raise(Connecting);
                MonitService.ShowStatusMessage(String.Format(Messages.MsgConnecting, server.Name), MessageSeverity.Retrieving);
                // A server lost earlier is let go before a new one is asked for.
                DisposeServer();

                // The server is identified to the factory by its Url, not its Name.
                var teamFoundationServer = TeamFoundationServerFactory.GetServer(server.Url, CredentialsProvider);
                // If GetServer or Authenticate throws, _server stays null from DisposeServer
                // above.
                teamFoundationServer.Authenticate();

                // The server is kept only after authentication succeeds, so a failed connect leaves
                // the manager not connected and later calls return empty results.
                _server = teamFoundationServer;

                MonitService.ShowStatusMessage(Messages.MsgConnected, MessageSeverity.Information);
            }
            catch (WebException ex)
            {
                // Network-level failures arrive as WebException, and the status shows the
                // exception's own message.
                ReportError(ex.Message, MessageSeverity.Error, ex);
            }
            catch (TeamFoundationServerUnauthorizedException ex)
            {
                ReportError(String.Format(Messages.MsgNotAuthorizedToConnect, server.Url), MessageSeverity.Warning, ex);
            }
            catch (TeamFoundationInvalidServerNameException ex)
            {
                ReportError(String.Format(Messages.MsgInvalidTfsServerName, server.Url), MessageSeverity.Error, ex);
            }
            catch (Exception ex)
            {
                // Any other failure is reported too, including one from a Connecting handler, so
                // exceptions from the steps above do not leave Connect.
                ReportError(Messages.MsgInternalError, MessageSeverity.Exception, ex);
            }
            finally
            {
                // The server is released in finally so that a failed connect does not leave it
                // locked for every later call.
                ReleaseServer();
            }
            // After events are raised once the server is free again, so handlers may call it.
            if (IsConnected)
                Raise(Connected);
        }

        public bool IsConnected
        {
            // A kept server that was never authenticated, or that was reported lost, counts as not
            // connected, and calls such as GetProjects then return empty results.
            get { return _server != null && _server.HasAuthenticated && !IsConnectionLost; }
        }

        public void Disconnect()
        {
            // A manager that never connected raises neither Disconnecting nor Disconnected. A lost
            // connection still has a server, so it is disposed here.
            if (_server == null)
                return;

            LockServer();
            try
            {
                Raise(Disconnecting);
                DisposeServer();
                MonitService.ShowStatusMessage(String.Format(Messages.MsgDisconnected, ServerDescriptor.Name), MessageSeverity.Information);
            }
            finally
            {
                ReleaseServer();
            }
            // This is raised after release so handlers may call the manager again, and the
            // repository passes it on as ServerDisconnected.
            Raise(Disconnected);
        }

        public void ReportConnectionLost()
        {
            // This takes no lock. IsConnected turns false at once, but the server is kept until
            // the next Disconnect or Connect disposes it.
            IsConnectionLost = true;
            MonitService.ShowStatusMessage(String.Format(Messages.MsgConnectionLost, ServerDescriptor.Name), MessageSeverity.Warning);
            Raise(ConnectionLost);
        }

        public void Reconnect()
        {
            Raise(Reconnecting);
            // Disconnect and Connect each take the lock themselves, one after the other. Connect
            // raises its own Connected as well, and Reconnected follows only if the new connect
            // succeeded.
            Disconnect();
            Connect();
            if (IsConnected)
                Raise(Reconnected);
        }

        public List<ProjectDescriptor> GetProjects()
        {
            var server = ServerDescriptor;
            var result = new List<ProjectDescriptor>();

            // This check runs before locking. A loss reported in the meantime is caught by
            // GetWorkItemStore, which then returns null.
            if (!IsConnected)
                return result;

            // Blocks until no other call holds this server.
            LockServer();
            try
            {
                Raise(RetrievingProjects);
                MonitService.ShowStatusMessage(String.Format(Messages.MsgRetrievingProjects, server.Name),MessageSeverity.Retrieving);

                var workItemStore = GetWorkItemStore();
                // Returning here still releases the lock through finally, but ProjectsRetrieved is
                // not raised and the status message is not cleared.
                if (workItemStore == null) return result;
                // The build store is fetched once and reused for every project below.
                var buildStore = _server.GetBuildStore();

                // current counts every project, including those skipped for lack of read rights.
                // With five projects of which only the second and fourth are readable, the status
                // reads 2 of 5, then 4 of 5.
                int current = 0;
                var total = workItemStore.Projects.Count;
                foreach (var project in workItemStore.Projects.Cast<Project>())
                {
                    current++;
                    // Projects without work item read rights are left out of the result.
                    if (project.HasWorkItemReadRights)
                    {
                        MonitService.ShowStatusMessage(
                            String.Format(Messages.MsgRetrievingProjectsStatus, server.Name, current, total),
                            MessageSeverity.Retrieving);

                        var projectDescriptor = new ProjectDescriptor(project.Name, server);

                        // queries
                        projectDescriptor.Queries.AddRange(
                            project.StoredQueries.Cast<StoredQuery>().AsQueryable().Select(
                                q => new QueryDescriptor(q.Name, q.QueryGuid, q.QueryText, q.QueryScope == QueryScope.Public, projectDescriptor))
                        );

                        // build types
                        projectDescriptor.Builds.AddRange(
                            buildStore.GetBuildTypes(project.Name).Select(b => new BuildDescriptor(b, projectDescriptor)));

                        result.Add(projectDescriptor);
                    }   
                }
                MonitService.ClearStatusMessage();
            } catch(Exception ex)
            {
                // On an error the projects gathered so far are still returned, but
                // ProjectsRetrieved is not raised.
                ReportError(Messages.MsgInternalError, MessageSeverity.Exception, ex);
                return result;
            }
            finally
            {
                ReleaseServer();
            }
            // This is raised only after a full pass, outside the lock, and the repository turns it
            // into ServerProjectsLoaded.
            Raise(ProjectsRetrieved);
            return result;
        }

        public QueryResult RunQuery(QueryDescriptor query)
        {
            // A null query returns null without taking the server.
            if (query == null) return null;

            LockServer();
            try
            {
                MonitService.ShowStatusMessage(String.Format(Messages.MsgRunningQuery, query.Name), MessageSeverity.Retrieving);

                var workItemStore = GetWorkItemStore();
                // Null comes back both when not connected and on the unexpected errors below, so
                // callers cannot tell the two apart by the result.
                if (workItemStore == null) return null;

                var variables = new Dictionary<string, string>();
                // Supplies the project variable that the query text can refer to, taken from the
                // query's own project.
                variables.Add("project",query.Project.Name);

                var workItems = workItemStore.Query(query.Text, variables);

                MonitService.ClearStatusMessage();

                return new QueryResult(workItems,
                                       new ResultOptions(workItemStore.FieldDefinitions, query.Text));
            }
            catch (ValidationException ex)
            {
                // Validation failures are rethrown with the query's name, and connection failures
                // below with the server URL, so the caller can report each one. Both are logged
                // first.
                Logger.WriteException(ex);
                throw new QueryValidationException(String.Format(Messages.ExInvalidQueryDefinition,query.Name),ex);
            }
            catch (ConnectionException ex)
            {
                Logger.WriteException(ex);
                throw new CouldNotConnectToTfsServerException(string.Format(Messages.ExConnectionError,query.Project.Server.Url),ex);
            }
            catch(Exception ex)
            {
                // Other errors replace the running-query status with an internal error message,
                // and the caller gets null.
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(ex);
                return null;
            }
            finally
            {
                ReleaseServer();
            }
        }

        public WorkItem GetWorkItem(int id)
        {
            LockServer();
            try
            {
                // Loading is only logged as activity; unlike RunQuery, no status message is shown.
                Logger.WriteActivity(String.Format(Messages.MsgLoadingWorkItem,id,ServerDescriptor.Name));

                var workItemStore = GetWorkItemStore();
                // The result is null when not connected or on any error below.
                return workItemStore == null ? null : workItemStore.GetWorkItem(id);               
            }
            catch (Exception ex)
            {
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(ex);
                return null;
            }
            finally
            {
                ReleaseServer();
            }
        }

        /// <summary>
        /// Validation and connection failures reach the caller, which shows them with the item.
        /// </summary>
        public void SaveWorkItem(WorkItem workItem)
        {
            LockServer();
            try
            {
                // Unlike most calls here, exceptions are not caught, but finally still releases
                // the lock.
                workItem.Save();
            }
            finally
            {
                ReleaseServer();
            }
        }

        public void Refresh(WorkItem workItem)
        {
            LockServer();
            try
            {
                // SyncToLatest reloads the item from the server, and errors reach the caller as in
                // SaveWorkItem.
                workItem.SyncToLatest();
            }
            finally
            {
                ReleaseServer();
            }
        }

        public void SaveWorkItems(List<WorkItem> workItems)
        {
            // A null or empty list returns at once without taking the lock or showing a message.
            if (workItems == null || workItems.Count == 0) return;

            LockServer();
            try
            {
                MonitService.ShowStatusMessage(Messages.MsgSavingWorkItemBatch, MessageSeverity.Saving);

                var workItemStore = GetWorkItemStore();
                if (workItemStore == null) return;

                // BatchSave reports failed items in the returned array instead of throwing, and
                // only the first error's message is shown even when several items failed.
                BatchSaveError[] errors = workItemStore.BatchSave(workItems.ToArray());
                if (errors.Length > 0)
                {
                    MonitService.ShowStatusMessage(String.Format(Messages.MsgBatchSaveError, errors[0].Exception.Message), MessageSeverity.Error);
                }
                else
                {
                    MonitService.ShowStatusMessage(Messages.MsgSaved, MessageSeverity.Information);
                }
            }
            catch (Exception ex)
            {
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(ex);
            }
            finally
            {
                ReleaseServer();
            }
        }

        public List<BuildDataDescriptor> GetBuilds(BuildDescriptor buildDescriptor)
        {
            var result = new List<BuildDataDescriptor>();
            // When not connected, this returns an empty list without locking.
            if (!IsConnected)
                return result;

            LockServer();
            try
            {
                // Each build of the descriptor's build type in its project becomes one
                // BuildDataDescriptor holding copies of the listed fields.
                result.AddRange(_server.GetBuildStore().GetListOfBuilds(buildDescriptor.Project.Name, buildDescriptor.Name).Select(
                    b => new BuildDataDescriptor
                             {
                                 BuildNumber = b.BuildNumber, BuildStatus = b.BuildStatus, StartTime = b.StartTime,
                                 FinishTime = b.FinishTime, RequestedBy = b.RequestedBy, DropLocation = b.DropLocation
                             }));
            }
            catch (Exception ex)
            {
                MonitService.ShowStatusMessage(Messages.MsgInternalError, MessageSeverity.Exception);
                Logger.WriteException(ex);
            }
            finally
            {
                ReleaseServer();
            }
            return result;
        }

        public List<WorkItemType> GetWorkItemTypes(ProjectDescriptor project)
        {
            LockServer();
            try
            {
                var workItemStore = GetWorkItemStore();
                // When not connected, this returns an empty list. An unknown project name or any
                // other error is not caught here and reaches the caller after the lock is
                // released.
                return workItemStore == null
                    ? new List<WorkItemType>()
                    : workItemStore.Projects[project.Name].WorkItemTypes.Cast<WorkItemType>().ToList();
            }
            finally
            {
                ReleaseServer();
            }
        }

        private WorkItemStore GetWorkItemStore() 
        {
            // Returns null when the server is not connected, and callers treat that as an empty
            // result.
            return IsConnected ? _server.GetWorkItemStore() : null;
        }

        private void DisposeServer()
        {
            if (_server != null)
                _server.Dispose();
            _server = null;
            // Clearing the flag here is what lets a later Connect count as connected again.
            IsConnectionLost = false;
        }

        /// <summary>
        /// Status bar, log and the Error event get the same message.
        /// </summary>
        private void ReportError(string message, MessageSeverity severity, Exception ex)
        {
            MonitService.ShowStatusMessage(message, severity);
            Logger.WriteException(ex);
            // The handler is copied before the null check, so a handler removed on another thread
            // between the check and the call is not invoked as null.
            var error = Error;
            if (error != null)
                error(this, new ErrorEventArgs(new CouldNotConnectToTfsServerException(message, ex)));
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Blocks until no other call holds this server; IsWorking stays true until ReleaseServer.
        /// </summary>
        private void LockServer()
        {
            _serverSync.WaitOne();
            IsWorking = true;
        }
        
        private void ReleaseServer()
        {
            // IsWorking is cleared before Set, so this line cannot overwrite the true that the
            // next waiting caller writes.
            IsWorking = false;
            _serverSync.Set();
        }
    }
}
