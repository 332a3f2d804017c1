/*
 * Tests the shell's Search box, work item tabs, the copy-id command and the history list, all
 * through the App fixture and a Workbench helper. Search writes into the text box of the
 * goToWorkItem strip and sends Enter to the presenter on the UI thread. GoTo then polls the active
 * tab until it shows the requested id, has stopped working and has a loaded item on its form. The
 * expected titles, ids, projects and server URL come from the sample data the fixture serves.
 * Mouse input reaches controls by invoking their protected Control handlers through reflection.
 * Dispose clears the Search box and disposes the bench after each test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.GoToWorkItem;
using Lorlatra.TfsSpotlight.Views.Query;
using Lorlatra.TfsSpotlight.Views.WorkItemHistory;
using Lorlatra.TfsSpotlight.Views.WorkItems;
using FarsiLibrary.Win;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    /// <summary>
    /// The Search box (by id and by title), the work item tab, copying its id and the history of
    /// opened items.
    /// </summary>
    [Collection("App")]
    public class WorkItemTests : IDisposable
    {
        private readonly AppFixture _app;
        private readonly Workbench _bench;

        public WorkItemTests(AppFixture app)
        {
            _app = app;
            _bench = new Workbench(app);
        }

        public void Dispose()
        {
            // Clears the typed text so that the next test starts with an empty Search box.
            _app.Ui(() => SearchItems().OfType<ToolStripTextBox>().Single().Text = string.Empty);
            _bench.Dispose();
        }

        [Fact]
        public void ANumberOpensThatItemsTab()
        {
            var tab = GoTo(3);

            // The text box must be at least 90 pixels wide for the typed number to stay visible.
            Assert.True(_app.Ui(() => SearchItems().OfType<ToolStripTextBox>().Single().TextBox.Width) >= 90, "the typed number is not shown");
            Assert.Equal("Work item 3", _app.Ui(() => tab.GetCaption()));
            Assert.Equal("Grid loses selection after refresh", _app.Ui(() => Form(tab).Item.Title));
            Assert.Equal("Spotlight", tab.Project.Name);
        }

        [Fact]
        public void ATitleSearchListsTheMatchingItemsOfTheChosenProject()
        {
            _app.Ui(() =>
            {
                // HandleDropDownOpening is called first so that the drop-down holds the server
                // items, each with its projects beneath it, before they are read.
                _app.Resolve<IGoToWorkItemPresenter>().HandleDropDownOpening();
                var server = SearchItems().OfType<ToolStripSplitButton>().Single().DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == "Sample");
                // Clicking the Phoenix item under the Sample server chooses the project the title
                // search runs in.
                server.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Phoenix").PerformClick();
            });
            // The text is not a number, and the test then expects a query tab rather than a work
            // item tab.
            Search("release");

            IQueryPresenter query = null;
            // The lambda assigns query on each poll, so after the wait it holds the tab that
            // passed.
            Assert.True(_app.WaitUntil(() => (query = _bench.Tabs.GetActiveTab<IQueryPresenter>()) != null && !query.IsWorking && query.DataSource != null));
            Assert.Equal("Phoenix", query.Project.Name);
            Assert.Equal(new[] { 11, 12 }, query.DataSource.Result.Select(w => w.Id));
        }

        [Fact]
        public void CtrlWsCommandPutsTheIdOnTheClipboard()
        {
            GoTo(4);

            // The command is found by its Ctrl+W shortcut, so the test runs whichever command
            // carries that binding.
            _bench.Run(_app.Resolve<IMenuService>().GetCommandNameByShortcut(Keys.Control | Keys.W));

            Assert.Equal("4", _app.Ui(() => _app.Resolve<IClipboardService>().GetText()));
        }

        [Fact]
        public void OpeningRecordsAHistoryEntryThatOpensAgain()
        {
            // The item is opened and closed again, and the newest history entry is expected at
            // index 0.
            _bench.Close(GoTo(6));
            var list = (ListBox)_app.Resolve<IHistoryView>();
            Assert.True(_app.WaitUntil(() => list.Items.Count > 0 && ((HistoryEntryItem)list.Items[0]).HistoryEntry.Id == 6));
            var entry = ((HistoryEntryItem)_app.Ui(() => list.Items[0])).HistoryEntry;
            Assert.Equal("Write the chart view", entry.Title);
            Assert.Equal("http://localhost:8080/tfs", entry.Server.Url);

            // A double click on the first row, as the list receives it; its subscribers hear it too.
            var heard = 0;
            _app.Ui(() =>
            {
                list.SelectedIndex = 0;
                // The handler is added before the event is raised, so a count of 1 shows that
                // subscribers receive the invoked double click.
                list.MouseDoubleClick += (sender, e) => heard++;
                // The arguments describe a left button, 2 clicks, a point at 5,5 and a wheel delta
                // of 0.
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
            });
            Assert.Equal(1, heard);

            IStandaloneWorkItemPresenter tab = null;
            Assert.True(_app.WaitUntil(() => (tab = _bench.Tabs.GetActiveTab<IStandaloneWorkItemPresenter>()) != null && !tab.IsWorking && Form(tab).Item != null));
            Assert.Equal(6, tab.WorkItemId);
            // Opened again, it is recorded again.
            Assert.True(_app.WaitUntil(() => ((HistoryEntryItem)list.Items[0]).HistoryEntry.ModificationDate > entry.ModificationDate));
        }

        [Fact]
        public void AnUnknownIdReportsNotFoundAndClosesItsTab()
        {
            Search("99");

            Assert.True(_app.WaitUntil(() => _bench.Status().Contains("Work item 99 was not found")));
            // The tab opened for the unknown id must close, leaving no tabs.
            Assert.True(_app.WaitUntil(() => _bench.Tabs.TabsCount == 0));
        }

        [Fact]
        public void ClosingADirtyItemAsksAndNoKeepsTheServersValue()
        {
            var tab = GoTo(7);
            // Changing the title makes the item dirty, so closing the tab asks a question.
            _app.Ui(() => Form(tab).Item.Title = "Not to be kept");

            // Queues No as the answer to the next question the app asks.
            _app.Answer(DialogResult.No);
            _bench.Close(tab);

            Assert.Contains(_app.Questions, q => q.Contains("\"Not to be kept\""));
            var data = File.ReadAllText(_app.DataFile);
            // The data file still holds a known setting and not the edited title, so it was
            // written without the unsaved value.
            Assert.Contains(">Remember window layout between runs<", data);
            Assert.DoesNotContain("Not to be kept", data);
        }

        /// <summary>
        /// The wheel and a middle click as the tab strip receives them, over the first tab.
        /// </summary>
        [Fact]
        public void TheWheelOverTheTabsMovesTheSelectionAndAMiddleClickClosesTheTab()
        {
            var first = GoTo(1);
            GoTo(2);
            var strip = _app.Ui(() => Workbench.Find<FATabStrip>(_app.App.ShellView).Single());
            // Scans along y=10 from the left edge and takes the first point that hits a tab item,
            // which lies over the first tab.
            var point = _app.Ui(() => Enumerable.Range(0, strip.Width).Select(x => new Point(x, 10)).First(p => strip.HitTest(p) == HitTestResult.TabItem));
            Func<MouseButtons, int, MouseEventArgs> mouse = (button, delta) => new MouseEventArgs(button, 1, point.X, point.Y, delta);

            // A delta of 120 is one wheel notch, and it should move the selection from the second
            // tab back to the first.
            _app.Ui(() => Raise(strip, "OnMouseWheel", mouse(MouseButtons.None, 120)));
            Assert.Same(first, _app.Ui(() => _bench.Tabs.GetActiveTab<IStandaloneWorkItemPresenter>()));

            // A middle click at that point closes the first tab, leaving only "Work item 2".
            _app.Ui(() => Raise(strip, "OnMouseClick", mouse(MouseButtons.Middle, 0)));
            Assert.Equal(1, _bench.Tabs.TabsCount);
            Assert.Equal(new[] { "Work item 2" }, _app.Ui(() => strip.Items.Cast<FATabStripItem>().Select(t => t.Title).ToArray()));
        }

        [Fact]
        public void AnEmptySearchBoxRunsNothing()
        {
            // Whitespace only, so no tab may open, and the count is checked at once with no wait.
            Search("   ");

            Assert.Equal(0, _bench.Tabs.TabsCount);
        }

        /// <summary>
        /// Types the text into the Search box and presses Enter.
        /// </summary>
        private void Search(string text)
        {
            _app.Ui(() =>
            {
                SearchItems().OfType<ToolStripTextBox>().Single().Text = text;
                _app.Resolve<IGoToWorkItemPresenter>().HandleKeyDown(Keys.Enter);
            });
        }

        private IStandaloneWorkItemPresenter GoTo(int id)
        {
            Search(id.ToString());
            IStandaloneWorkItemPresenter tab = null;
            // The wait needs the matching id as well as a loaded item, so a tab left open from
            // before cannot satisfy it.
            Assert.True(_app.WaitUntil(() => (tab = _bench.Tabs.GetActiveTab<IStandaloneWorkItemPresenter>()) != null && tab.WorkItemId == id && !tab.IsWorking && Form(tab).Item != null));
            return tab;
        }

        /// <summary>
        /// The Search strip's items (label, text box, drop-down button).
        /// </summary>
        private ToolStripItem[] SearchItems()
        {
            // The menu state is keyed by command URI, and this command's items form the Search
            // strip.
            return _app.Resolve<IMenuState>()["cmd://application/goToWorkItem"].MenuItems.ToArray();
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            // Looks up the protected handler on Control by name and invokes it on the given
            // control.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private static WorkItemFormControl Form(IStandaloneWorkItemPresenter tab)
        {
            // Single fails the test unless the tab holds exactly one work item form control.
            return Workbench.Find<WorkItemFormControl>(tab).Single();
        }
    }
}
