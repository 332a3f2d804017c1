using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.TeamFoundation;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Common;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Core.Exceptions;
using Lorlatra.TfsSpotlight.Core.Interfaces;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    [PluggableAttribute("TfsService")]
    [Author("Sample Author")]
    public class TfsService : ITfsService
    {
        private readonly Dictionary<string,TeamFoundationServer> _connectedServers;
        private readonly Dictionary<string, AutoResetEvent> _serverSync; 

        #region Dependency Injection

        private IMonitService MonitService { get; set; }
        private ILogger Logger { get; set; }
        private IIsolatedStorageService IsolatedStorageService { get; set; }

        public TfsService(IMonitService monitService, ILogger logger, IIsolatedStorageService isolatedStorageService)
        {
            MonitService = monitService;
            Logger = logger;
            IsolatedStorageService = isolatedStorageService;

            _connectedServers = new Dictionary<string, TeamFoundationServer>();
            _serverSync = new Dictionary<string, AutoResetEvent>();
        }

        #endregion

        public void Connect(ServerDescriptor server)
        {                 
            // A second connect to an already authenticated URL only reports a status message.
            if (IsConnected(server))
            {
                MonitService.SetStatusMessage(String.Format(Messages.MsgAlreadyConnected, server.Name));
                return;
            }

            MonitService.SetStatusMessage(String.Format(Messages.MsgConnecting, server.Name));   

            try
            {
                var security = TeamFoundationServerFactory.GetServer(server.Url, new NotifyAuthenticationNeededCredencialsProvider(MonitService,IsolatedStorageService));
                security.Authenticate();

                // The server entry and its lock are added only after authentication succeeds, so a
                // failed connect leaves no lock and later calls return empty results.
                _connectedServers.Add(server.Url, security);
                // The event starts signalled so the first LockServer call passes without waiting.
                _serverSync.Add(server.Url, new AutoResetEvent(true));

                MonitService.SetStatusMessage(Messages.MsgConnected);
            }
            catch (WebException ex)
            {
                MonitService.SetStatusMessage(ex.Message, MessageSeverity.Error);
            }
            catch (TeamFoundationServerUnauthorizedException)
            {
                MonitService.SetStatusMessage(String.Format(Messages.MsgNotAuthorizedToConnect, server.Url), MessageSeverity.Problem);
            }
            catch (TeamFoundationInvalidServerNameException)
            {
                MonitService.SetStatusMessage(String.Format(Messages.MsgInvalidTfsServerName, server.Url),MessageSeverity.Error);
            }
            catch (Exception ex)
            {
                MonitService.SetStatusMessage(Messages.MsgInternalError, MessageSeverity.Fatal);
                Logger.WriteException(ex);
            }            
        }

        public bool IsConnected(ServerDescriptor server)
        {
            return _connectedServers.ContainsKey(server.Url) && _connectedServers[server.Url].HasAuthenticated;
        }

        public void DisconnectAll()
        {
            // Iterates over a copy of the keys because entries are removed inside the loop.
            foreach (var url in new List<string>(_connectedServers.Keys))
            {
                var securityService = _connectedServers[url];
                securityService.Dispose();
                _connectedServers.Remove(url);
                _serverSync.Remove(url);
            }
        }

        public List<ProjectDescriptor> GetProjects(ServerDescriptor server)
        {
            var result = new List<ProjectDescriptor>();

            try
            {
                if (!IsConnected(server))
                    return result;

                // Blocks until no other call holds this server. The finally block releases it even
                // on the early returns before this point, which sets the event without a matching
                // wait.
                if (!LockServer(server))
                    return result;

                MonitService.SetStatusMessage(String.Format(Messages.MsgRetrievingProjects, server.Name),MessageSeverity.Progress);

                var workItemStore = GetWorkItemStore(server);
                if (workItemStore == null) return result;

                int current = 0;
                // The count covers every project, including those skipped for missing read rights,
                // so progress can end below the total.
                var total = workItemStore.Projects.Count;
                foreach (var project in workItemStore.Projects.Cast<Project>())
                {
                    current++;
                    if (project.HasWorkItemReadRights)
                    {
                        MonitService.SetStatusMessage(
                            String.Format(Messages.MsgRetrievingProjectsStatus, server.Name, current, total),
                            MessageSeverity.Progress);

                        var projectDescriptor = new ProjectDescriptor(project.Name, server);

                        // queries
                        projectDescriptor.Queries.AddRange(
                            project.StoredQueries.Cast<StoredQuery>().AsQueryable().Select(
                                q => new QueryDescriptor(q.Name, q.QueryGuid, q.QueryText, q.QueryScope == QueryScope.Public, projectDescriptor))
                        );

                        result.Add(projectDescriptor);
                    }   
                }
                return result;
            } catch(Exception ex)
            {
                MonitService.SetStatusMessage(Messages.MsgInternalError, MessageSeverity.Fatal);
                Logger.WriteException(ex); 
                return result;
            }
            finally
            {
                ReleaseServer(server);
            }
        }

        public QueryResult RunQuery(QueryDescriptor query)
        {
            try
            {
                // A null query returns null; the finally block checks for null again so it does
                // not dereference it.
                if (query == null) return null;

                if (!LockServer(query.Project.Server))
                    return null;

                MonitService.SetStatusMessage(String.Format(Messages.MsgRunningQuery, query.Name), MessageSeverity.Progress);

                var workItemStore = GetWorkItemStore(query.Project.Server);
                if (workItemStore == null) return null;

                var variables = new Dictionary<string, string>();
                // Supplies the @project macro used in stored query text with this project's name.
                variables.Add("project",query.Project.Name);

                var workItems = workItemStore.Query(query.Text, variables);

                MonitService.ClearStatusMessage();

                return new QueryResult(workItems,
                                       new ResultOptions(workItemStore.FieldDefinitions, query.Text));
            }
            catch (ValidationException ex)
            {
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
                MonitService.SetStatusMessage(Messages.MsgInternalError, MessageSeverity.Fatal);
                Logger.WriteException(ex);
                return null;
            }
            finally
            {
                if (query != null)
                    ReleaseServer(query.Project.Server);
            }
        }

        public WorkItem GetWorkItem(int id, ServerDescriptor server)
        {
            try
            {
                if (!LockServer(server)) 
                    return null;

                Logger.WriteActivity(String.Format(Messages.MsgLoadingWorkItem,id,server.Name));

                var workItemStore = GetWorkItemStore(server);
                return workItemStore == null ? null : workItemStore.GetWorkItem(id);               
            }
            catch (Exception ex)
            {
                MonitService.SetStatusMessage(Messages.MsgInternalError, MessageSeverity.Fatal);
                Logger.WriteException(ex);
                return null;
            }
            finally
            {
                ReleaseServer(server);
            }
        }

        public void SaveWorkItems(List<WorkItem> workItems, ServerDescriptor server)
        {
            // An empty or null batch returns before locking, so nothing is sent.
            if (workItems == null || workItems.Count == 0) return;

            try
            {
                if (!LockServer(server)) 
                    return;

                MonitService.SetStatusMessage(Messages.MsgSavingWorkItemBatch, MessageSeverity.InProgress);

                var workItemStore = GetWorkItemStore(server);
                if (workItemStore == null) return;

                BatchSaveError[] ret = workItemStore.BatchSave(workItems.ToArray());
                if (ret.Length > 0)
                {
                    // Only the first batch error is shown, even when several items failed.
                    MonitService.SetStatusMessage(String.Format(Messages.MsgBatchSaveError, ret[0].Exception.Message), MessageSeverity.Error);
                }
                else
                {
                    MonitService.SetStatusMessage(Messages.MsgSaved);
                }
            }
            catch (Exception ex)
            {
                MonitService.SetStatusMessage(Messages.MsgInternalError, MessageSeverity.Fatal);
                Logger.WriteException(ex);
            }
            finally
            {
                ReleaseServer(server);
            }
        }

        private WorkItemStore GetWorkItemStore(ServerDescriptor server) 
        {
            // Returns null when the URL was never connected or did not authenticate, and callers
            // treat that as an empty result.
            if (!IsConnected(server))
                return null;

            var teamFoundationServer = GetServer(server);
            if (teamFoundationServer == null)
                return null;

            return teamFoundationServer.GetService(typeof(WorkItemStore)) as WorkItemStore;
        }

        private TeamFoundationServer GetServer(ServerDescriptor server)
        {
            return _connectedServers.ContainsKey(server.Url) ? _connectedServers[server.Url] : null;
        }

        /// <summary>
        /// Returns false without waiting for unconnected URLs so callers can skip the call.
        /// </summary>
        private bool LockServer(ServerDescriptor server)
        {
            if (_serverSync.ContainsKey(server.Url))
            {
                _serverSync[server.Url].WaitOne();
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// An AutoResetEvent wakes exactly one waiting caller per Set.
        /// </summary>
        private void ReleaseServer(ServerDescriptor server)
        {
            if (_serverSync.ContainsKey(server.Url))
            {
                _serverSync[server.Url].Set();
            }
        }
    }
}
