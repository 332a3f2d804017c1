/*
 * Drives the Builds tab against the sample server. One test opens a build type from the Servers
 * tree with the openBuild command, then compares the tab's Number column and its headers with the
 * builds of that type in the data file. The other opens a build of a project whose server is not
 * connected, and expects an empty grid and a heading that names the server. Grid waits through the
 * App fixture until the tab is idle and its grid is bound, so every later read sees the loaded
 * rows.
 */
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Views.Builds;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    [Collection("App")]
    public class BuildsTests : SampleServerTest
    {
        public BuildsTests(AppFixture app) : base(app)
        {
        }

        [Fact]
        public void ViewBuildsOfABuildTypeListsItsBuilds()
        {
            Select(Node("Spotlight", "Builds", "Spotlight Nightly"));
            Run("cmd://application/server/openBuild");
            var grid = Grid(ActiveTab<IBuildsPresenter>());

            // Build numbers are taken from the data file the sample server reads. Both sides are
            // sorted, so only the set of numbers is compared and not the grid's row order.
            var expected = DataFileProject("Spotlight").Elements("BuildType").First(b => (string)b.Attribute("name") == "Spotlight Nightly")
                .Elements("Build").Select(b => (string)b.Attribute("number"));
            Assert.Equal(expected.OrderBy(n => n), Column(grid, "BuildNumber").OrderBy(n => n));
            Assert.Equal(new[] { "Number", "Status", "Started", "Finished", "Requested by", "Drop location" },
                         App.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray()));
        }

        [Fact]
        public void ADisconnectedServerGivesNoBuildsAndSaysSo()
        {
            var project = new ProjectDescriptor("Spotlight", new ServerDescriptor("Other", "http://localhost:8081/tfs", false));
            var tab = Open(new BuildDescriptor("Spotlight Nightly", project));

            Assert.Empty(Column(Grid(tab), "BuildNumber"));
            Assert.Equal("The server Other is not connected.", App.Ui(() => Find<KryptonHeader>(tab.Control).Values.Heading));
        }

        private IBuildsPresenter Open(BuildDescriptor build)
        {
            App.Ui(() =>
            {
                var presenter = App.Resolve<IBuildsPresenter>();
                presenter.Initialize(build);
                Tabs.OpenTab(presenter);
            });
            return ActiveTab<IBuildsPresenter>();
        }

        /// <summary>
        /// The grid once the builds are in.
        /// </summary>
        private DataGridView Grid(IBuildsPresenter tab)
        {
            DataGridView grid = null;
            // The assignment inside the lambda keeps the grid found on the last poll, which is the
            // one that met the condition. A false result from WaitUntil fails the test here.
            Assert.True(App.WaitUntil(() => (grid = Find<DataGridView>(tab.Control)).DataSource != null && !tab.IsWorking));
            return grid;
        }

        private string[] Column(DataGridView grid, string column)
        {
            return App.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).ToArray());
        }
    }
}
