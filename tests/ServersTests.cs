/*
 * Each test adds its servers through IServersPresenter, runs commands through the menu service,
 * and waits through the fixture until the tree or the tool strip shows the result. Connecting
 * fills a server node with project nodes that hold query and build nodes. Disconnect empties it,
 * reconnect raises ServerConnected once, and refreshProjects rereads the data file. Autoconnect
 * connects only servers marked for startup, and a failed connect leaves a single error node. Tests
 * that edit the data file write its original text back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.TFS;
using Lorlatra.TfsSpotlight.Views.Server;
using Lorlatra.TfsSpotlight.Views.Servers;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    /// <summary>
    /// Servers side bar: servers are added as Settings adds them, selected in the tree and driven by
    /// the commands of its tool strip; each test removes (and so disconnects) the servers it added.
    /// </summary>
    [Collection("App")]
    public class ServersTests
    {
        private const string SampleUrl = "http://localhost:8080/tfs";
        private readonly AppFixture _app;

        public ServersTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void ConnectListsReadableProjectsWithQueriesAndBuildTypesDisconnectEmptiesReconnectRestores()
        {
            var server = AddServer("Sample", SampleUrl, false);
            var repository = _app.Resolve<ITfsServerRepository>();
            var connects = 0;
            // The counter is attached before any command and detached in finally, so other tests'
            // connections are never counted. It lets the reconnect step prove exactly one new
            // connection.
            EventHandler<ServerEventArgs> counter = (sender, e) => connects++;
            repository.ServerConnected += counter;
            try
            {
                Select(server);
                Run("cmd://application/connect");
                Assert.True(_app.WaitUntil(() => Children(server).Length == 2));

                // Archive, without read rights, is left out.
                Assert.Equal(new[] { "Spotlight", "Phoenix" }, Children(server));
                Assert.Equal(new[] { "All Work Items", "Active Bugs", "My Work Items", "Open Tasks and Requirements", "Items by Iteration", "Builds" },
                             Children(server, "Spotlight"));
                // The first node under the first project is a query whose Tag is its
                // QueryDescriptor. Its text still holds the @project macro, and its project is
                // set.
                var query = _app.Ui(() => (QueryDescriptor)Node(server).Nodes[0].Nodes[0].Tag);
                Assert.Contains("@project", query.Text);
                Assert.Equal("Spotlight", query.Project.Name);
                // The sixth child of Spotlight is the Builds node, whose children carry
                // BuildDescriptor tags.
                var builds = _app.Ui(() => Node(server).Nodes[0].Nodes[5].Nodes.Cast<TreeNode>().Select(n => (BuildDescriptor)n.Tag).ToList());
                Assert.Equal(new[] { "Spotlight Nightly", "Spotlight CI" }, builds.Select(b => b.Name));

                Run("cmd://application/disconnect");
                Assert.True(_app.WaitUntil(() => Children(server).Length == 0 && !server.IsConnected));

                Run("cmd://application/connect");
                Assert.True(_app.WaitUntil(() => Children(server).Length == 2));
                // Reset after the second connect so that only the reconnect's connection is
                // counted; the wait then requires exactly one.
                connects = 0;
                Run("cmd://application/reconnect");
                Assert.True(_app.WaitUntil(() => connects == 1 && Children(server).Length == 2 && server.CanDisconnect));
            }
            finally
            {
                repository.ServerConnected -= counter;
                Remove(server);
            }
        }

        [Fact]
        public void RefreshProjectsShowsWhatTheServerHasNow()
        {
            var original = File.ReadAllText(_app.DataFile);
            var server = AddServer("Sample", SampleUrl, false);
            try
            {
                Select(server);
                Run("cmd://application/connect");
                Assert.True(_app.WaitUntil(() => Children(server, "Phoenix", "Builds").Length == 1));

                // Inserts a new build type before Phoenix Release in the file's text. The finally
                // block writes the original back.
                File.WriteAllText(_app.DataFile, original.Replace("<BuildType name=\"Phoenix Release\">",
                                                                  "<BuildType name=\"Phoenix Nightly\" /><BuildType name=\"Phoenix Release\">"));
                Run("cmd://application/server/refreshProjects");
                Assert.True(_app.WaitUntil(() => Children(server, "Phoenix", "Builds").Length == 2));
                // The refreshed node lists the new type first, as it comes first in the data file.
                Assert.Equal(new[] { "Phoenix Nightly", "Phoenix Release" }, Children(server, "Phoenix", "Builds"));
            }
            finally
            {
                File.WriteAllText(_app.DataFile, original);
                Remove(server);
            }
        }

        [Fact]
        public void AutoConnectConnectsOnlyTheServersMarkedConnectAtStartup()
        {
            var original = File.ReadAllText(_app.DataFile);
            // Adds a server element for a third URL to the data file. Of the two servers then
            // registered, only the one on the sample URL is marked for startup.
            File.WriteAllText(_app.DataFile, original.Replace("</TfsStandInData>", "<Server url=\"http://localhost:8082/tfs\" user=\"developer\" /></TfsStandInData>"));
            var unmarked = AddServer("Unmarked", "http://localhost:8082/tfs", false);
            var marked = AddServer("Marked", SampleUrl, true);
            try
            {
                Run("cmd://application/autoconnect");
                Assert.True(_app.WaitUntil(() => Children(marked).Length == 2));
                // Read once, after the marked server has its projects, and not waited on.
                Assert.False(unmarked.IsConnected);
            }
            finally
            {
                File.WriteAllText(_app.DataFile, original);
                Remove(unmarked);
                Remove(marked);
            }
        }

        [Theory]
        [InlineData("http://localhost:9999/tfs")] // a server the network does not know
        [InlineData("http://localhost:8081/tfs")] // refuses the credentials
        public void FailedConnectShowsTheErrorOnTheNodeAndLeavesTheServerDisconnected(string url)
        {
            var server = AddServer("Failing", url, false);
            try
            {
                Select(server);
                Run("cmd://application/connect");
                // A failed connect leaves exactly one child node, shown with the error icon.
                Assert.True(_app.WaitUntil(() => Node(server).Nodes.Count == 1 && Node(server).Nodes[0].ImageIndex == (int)ServersNodeIcon.Error));
                Assert.Contains(url, _app.Ui(() => Node(server).Nodes[0].Text));
                Assert.False(server.IsConnected);
                // The server must become connectable again, and the tool strip's connect button
                // enabled.
                Assert.True(_app.WaitUntil(() => server.CanConnect && Enabled("cmd://application/connect")));
            }
            finally
            {
                Remove(server);
            }
        }

        [Fact]
        public void ServerCommandsFollowTheSelectedServersState()
        {
            var connected = AddServer("Sample", SampleUrl, false);
            var other = AddServer("Other", "http://localhost:9999/tfs", false);
            try
            {
                Select(connected);
                Run("cmd://application/connect");
                // The connect has ended once its buttons follow it.
                Assert.True(_app.WaitUntil(() => Children(connected).Length == 2 && States().SequenceEqual(new[] { false, true, true, true })));

                // A query node stands for its server.
                _app.Ui(() => Node(connected).TreeView.SelectedNode = Node(connected).Nodes[0].Nodes[0]);
                // The states are connect, disconnect, reconnect and refreshProjects, in that
                // order. A connected server allows every command except connect.
                Assert.Equal(new[] { false, true, true, true }, States());

                Select(other);
                // A server that was never connected allows only connect.
                Assert.Equal(new[] { true, false, false, false }, States());
            }
            finally
            {
                Remove(connected);
                Remove(other);
            }
        }

        private IServerPresenter AddServer(string name, string url, bool connectAtStartup)
        {
            return _app.Ui(() =>
                               {
                                   var server = _app.Resolve<IServerPresenter>();
                                   server.Initialize(new ServerDescriptor(name, url, connectAtStartup));
                                   // HandleServerAdded puts the server's node into the tree.
                                   // Remove takes it out again by descriptor through
                                   // HandleServerRemoved.
                                   _app.Resolve<IServersPresenter>().HandleServerAdded(server);
                                   return server;
                               });
        }

        private void Remove(IServerPresenter server)
        {
            _app.Ui(() => _app.Resolve<IServersPresenter>().HandleServerRemoved(server.ServeDescriptor));
        }

        private void Select(IServerPresenter server)
        {
            _app.Ui(() => Node(server).TreeView.SelectedNode = Node(server));
        }

        private void Run(string command)
        {
            _app.Ui(() => _app.Resolve<IMenuService>().RunCommand(command));
        }

        private bool[] States()
        {
            return new[] { "connect", "disconnect", "reconnect", "server/refreshProjects" }
                .Select(c => _app.Ui(() => Enabled("cmd://application/" + c))).ToArray();
        }

        /// <summary>
        /// The button of the command on the Servers side bar's tool strip.
        /// </summary>
        private bool Enabled(string command)
        {
            // ToolStripItemCollection.Find searches by item name, which is the command string
            // here, including child items. First throws if no tool strip has the item.
            return Controls(_app.App.ShellView).OfType<ToolStrip>().SelectMany(t => t.Items.Find(command, true)).First().Enabled;
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            // Depth first: each control comes before its own descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        private static TreeNode Node(IServerPresenter server)
        {
            return (TreeNode)server.View;
        }

        /// <summary>
        /// Texts of the nodes under the server node's node reached by the path; none while it is missing.
        /// </summary>
        private string[] Children(IServerPresenter server, params string[] path)
        {
            return _app.Ui(() =>
                               {
                                   var nodes = Node(server).Nodes;
                                   foreach (var text in path)
                                   {
                                       // Returning an empty array instead of throwing lets
                                       // WaitUntil keep polling until the nodes appear.
                                       var node = nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
                                       if (node == null)
                                           return new string[0];
                                       nodes = node.Nodes;
                                   }
                                   return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                               });
        }
    }
}
