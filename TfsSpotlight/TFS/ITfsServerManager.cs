/*
 * Manages one server's connection and its work: connecting, disconnecting and reconnecting,
 * listing projects and builds, running queries, and loading, saving and refreshing work items. Its
 * events are declared in before-and-after pairs, such as Connecting and Connected. Error uses
 * System.IO's ErrorEventArgs, whose GetException returns the exception. IsConnected, IsWorking and
 * IsConnectionLost expose the current state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    [Author("Jan Nowak")]
    [PluginFamily("TfsServerManager")]
    public interface ITfsServerManager
    {
        /// <summary>
        /// Settable, so the server a manager targets can be assigned after the manager is made.
        /// </summary>
        ServerDescriptor ServerDescriptor { get; set; }
        bool IsConnected { get; }
        bool IsWorking { get; }
        bool IsConnectionLost { get; }
        event EventHandler Connecting;
        event EventHandler Connected;
        void Connect();
        List<ProjectDescriptor> GetProjects();
        event EventHandler<ErrorEventArgs> Error;
        event EventHandler RetrievingProjects;
        event EventHandler ProjectsRetrieved;
        QueryResult RunQuery(QueryDescriptor query);
        void SaveWorkItems(List<WorkItem> workItems);
        WorkItem GetWorkItem(int workItemId);
        void Disconnect();
        event EventHandler Disconnecting;
        event EventHandler Disconnected;
        void SaveWorkItem(WorkItem workItem);
        event EventHandler ConnectionLost;
        void Reconnect();
        event EventHandler Reconnecting;
        event EventHandler Reconnected;
        void Refresh(WorkItem workItem);
        void ReportConnectionLost();
        List<BuildDataDescriptor> GetBuilds(BuildDescriptor buildDescriptor);

        /// <summary>
        /// The work item types of a project, of which new items are made.
        /// </summary>
        List<WorkItemType> GetWorkItemTypes(ProjectDescriptor project);
    }
}
