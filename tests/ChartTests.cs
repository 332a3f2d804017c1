/*
 * Checks the chart tab opened from a query tab: one point per value of the chosen field, nothing
 * drawn without a field, sorting by count, options remembered per query, and saving the image.
 * OpenChart runs a stored query in a tab and waits for its results. It then runs openChart and
 * waits until the field list is bound and the chart tab is idle. Later steps touch controls
 * through App.Ui and read the chart back as name=count strings. Save builds a second presenter on
 * the same view, with a save dialog that always answers with a given file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.ChartView;
using Lorlatra.TfsSpotlight.Views.Query;
using StructureMap;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    [Collection("App")]
    public class ChartTests : SampleServerTest
    {
        public ChartTests(AppFixture app) : base(app)
        {
        }

        [Fact]
        public void ResultsGroupedByStateGiveOnePointPerStateWithItsCount()
        {
            var chart = OpenChart("Phoenix", "All Work Items");
            Choose(chart, "kcbFields", "State");

            // Assert.Equal compares in order, so this also checks that the chart lists the states
            // sorted by name. For example, two Active items and one Closed item give Active=2 then
            // Closed=1.
            var expected = DataFileProject("Phoenix").Elements("WorkItem")
                .GroupBy(w => w.Elements("Field").First(f => (string)f.Attribute("ref") == "System.State").Value)
                .OrderBy(g => g.Key).Select(g => g.Key + "=" + g.Count());
            Assert.Equal(expected, Points(chart));
        }

        [Fact]
        public void NoFieldChosenDrawsNothing()
        {
            var chart = OpenChart("Phoenix", "Active Bugs");
            Choose(chart, "kcbFields", "State");
            Assert.NotEmpty(Points(chart));

            // The field list holds an empty entry, the default that Options reads back. Choosing
            // it must leave no point in any series.
            Choose(chart, "kcbFields", string.Empty);
            Assert.Empty(Points(chart));
        }

        [Fact]
        public void AFieldOnlySomeTypesHaveCountsTheItemsThatHaveIt()
        {
            // The newest item is a Task, so Remaining Work is offered; the Bug and Requirement lack it.
            var chart = OpenChart("Phoenix", "Created Since March");
            Choose(chart, "kcbFields", "Remaining Work");
            // Each of the two values, 0 and 3, is held by one item. Items without the field add no
            // point.
            Assert.Equal(new[] { "0=1", "3=1" }, Points(chart));
        }

        [Fact]
        public void SortByCountOrdersThePointsByCount()
        {
            var chart = OpenChart("Phoenix", "All Work Items");
            Choose(chart, "kcbFields", "Assigned To");
            var byName = Points(chart);
            // Before sorting by count, the points are in name order; comparing them with their own
            // sorted copy proves this.
            Assert.Equal(byName.OrderBy(p => p), byName);

            App.Ui(() => Find<KryptonCheckBox>(chart.Control, c => c.Name == "kcbSortByValueCount").Checked = true);
            var byCount = Points(chart);
            // Sorting by count keeps the same points, which are equal once both lists are sorted,
            // and orders them by count, highest first. NotEqual shows that the counts in this data
            // really reorder the names.
            Assert.Equal(byName.OrderBy(p => p), byCount.OrderBy(p => p));
            Assert.Equal(byCount.OrderByDescending(p => int.Parse(p.Split('=')[1])), byCount);
            Assert.NotEqual(byName, byCount);
        }

        [Fact]
        public void OptionsComeBackForTheSameQueryOnly()
        {
            var chart = OpenChart("Spotlight", "Open Tasks and Requirements");
            Choose(chart, "kcbFields", "Work Item Type");
            Choose(chart, "kcbChartType", "Column");
            App.Ui(() => Find<KryptonCheckBox>(chart.Control, c => c.Name == "kcbShow3D").Checked = true);
            // Closing the tab makes the next OpenChart build a fresh presenter, whose options can
            // only come from what was kept for this query.
            App.Ui(() => Tabs.CloseTab(chart));

            chart = OpenChart("Spotlight", "Open Tasks and Requirements");
            Assert.Equal(new[] { "Work Item Type", "Column", "True" }, Options(chart));
            Assert.Equal(SeriesChartType.Column, App.Ui(() => Find<Chart>(chart.Control).Series[0].ChartType));

            // Another query of the same project gets the defaults: no field, Pie and no 3D.
            Assert.Equal(new[] { string.Empty, "Pie", "False" }, Options(OpenChart("Spotlight", "My Work Items")));
        }

        [Fact]
        public void SavedImageIsAPngForPngAndABitmapForAnUnknownExtension()
        {
            var chart = OpenChart("Phoenix", "All Work Items");
            Choose(chart, "kcbFields", "State");
            // A random name in the temp folder; each Save call adds its own extension.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            // The leading bytes are the file signatures: PNG for the .png name, and BM, a Windows
            // bitmap, for an extension the saver does not know.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, Save(chart, file + ".png").Take(4));
            Assert.Equal(new[] { (byte)'B', (byte)'M' }, Save(chart, file + ".chart").Take(2));
        }

        /// <summary>
        /// Runs the stored query in a tab, then View chart.
        /// </summary>
        private IChartPresenter OpenChart(string project, string query)
        {
            var descriptor = Project(project).Queries.First(q => q.Name == query);
            App.Ui(() =>
            {
                var presenter = App.Resolve<IQueryPresenter>();
                presenter.Initialize(descriptor);
                Tabs.OpenTab((ITabPresenter)presenter);
            });
            Assert.True(App.WaitUntil(() => Tabs.GetActiveTab<IQueryPresenter>().DataSource != null && !Tabs.GetActiveTab<IQueryPresenter>().IsWorking));
            Run("cmd://application/query/openChart");
            var chart = ActiveTab<IChartPresenter>();
            // Waiting for the field list to be bound keeps the tests' Choose calls from running
            // before the list has items.
            Assert.True(App.WaitUntil(() => Find<ComboBox>(chart.Control, c => c.Name == "kcbFields").DataSource != null && !chart.IsWorking));
            return chart;
        }

        private void Choose(IChartPresenter chart, string list, string item)
        {
            App.Ui(() => Find<ComboBox>(chart.Control, c => c.Name == list).SelectedItem = item);
        }

        private string[] Points(IChartPresenter chart)
        {
            // Every series is flattened into name=first Y value. A point named Active with Y 2
            // gives Active=2, because the double formats without decimals.
            return App.Ui(() => Find<Chart>(chart.Control).Series.SelectMany(s => s.Points).Select(p => p.Name + "=" + p.YValues[0]).ToArray());
        }

        private string[] Options(IChartPresenter chart)
        {
            // Read in the order field, chart type, 3D, the same order the tests' arrays use. The
            // check box becomes True or False.
            return App.Ui(() => new[]
            {
                (string)Find<ComboBox>(chart.Control, c => c.Name == "kcbFields").SelectedItem,
                (string)Find<ComboBox>(chart.Control, c => c.Name == "kcbChartType").SelectedItem,
                Find<KryptonCheckBox>(chart.Control, c => c.Name == "kcbShow3D").Checked.ToString()
            });
        }

        /// <summary>
        /// Save as image of the tab's chart with the file chosen in the save dialog.
        /// </summary>
        private byte[] Save(IChartPresenter chart, string fileName)
        {
            App.Ui(() =>
            {
                // The presenter shares the open tab's view, so the saved image is the chart
                // already drawn. Its DialogService wraps ChosenFile, so no save dialog is shown.
                var model = ObjectFactory.GetInstance<IChartModel>();
                var presenter = new ChartPresenter((IChartView)chart.Control, model, App.Resolve<IWorker>(), App.Resolve<IMenuService>(),
                                                   App.Resolve<ILogger>(), App.Resolve<IClipboardService>(),
                                                   new DialogService(new ChosenFile(fileName)));
                presenter.HandleSaveChartAsImage();
            });
            return File.ReadAllBytes(fileName);
        }

        /// <summary>
        /// Answers for the save dialog: Show always returns OK, and the filter and
        /// restore-directory settings are ignored, so the saver always receives the constructor's
        /// file name.
        /// </summary>
        private class ChosenFile : ISaveFileDialog
        {
            public ChosenFile(string fileName)
            {
                SelectedFileName = fileName;
            }

            public string SelectedFileName { get; private set; }

            public bool RestoreDirectory { set { } }

            public DialogResult Show()
            {
                return DialogResult.OK;
            }

            public void SetFilter(string filter, int filterIndex)
            {
            }
        }
    }
}
