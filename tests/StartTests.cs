/*
 * Runs start-level features through the shared App fixture. These cover the Settings tab adding,
 * refusing and deleting servers while the saved list and the tree stay in step, discovery from the
 * registry, side bar shortcuts, About, and the unhandled exception dialog. One test starts the
 * built program twice under mono, with its storage in a temporary folder, and closes its window
 * through Xlib. Another checks HistoryService on isolated storage behind a file name prefix.
 * Settings controls are reached by private field name through reflection, and questions and
 * answers pass through the fixture's Questions and Answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorlatra.TfsSpotlight.Core.Services;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Lorlatra.TfsSpotlight.Views.Options;
using Lorlatra.TfsSpotlight.Views.Servers;
using Microsoft.Win32;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    /// <summary>
    /// The start, Settings, the side bar toggles, About and Exit; then the settings, history and isolated
    /// storage rules underneath. The Settings tab is closed and the saved server list left empty again.
    /// </summary>
    [Collection("App")]
    public class StartTests
    {
        private const string SampleUrl = "http://localhost:8080/tfs";
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Two entries of one server; the second is deleted, after the tab was opened anew with no edit.
        /// </summary>
        [Fact]
        public void SettingsAddsServersToTheSavedListAndTheTreeAndDeletingTakesOutThatOne()
        {
            var view = OpenSettings();
            // Save is enabled while Settings is the active tab; once the tab is closed, the same
            // button must be disabled.
            Assert.True(_app.Ui(() => Button("cmd://application/tab/save").Enabled));
            AddServer(view, "Sample");
            AddServer(view, "Second");
            Run("cmd://application/tab/save");
            // Saving adds a tree node for each entry on the sample URL and clears the dirty flag.
            // TreeNames counts only nodes still attached to a tree.
            Assert.True(_app.WaitUntil(() => TreeNames().SequenceEqual(new[] { "Sample", "Second" }) && !Settings().IsDirty));
            Assert.Equal(new[] { "Sample", "Second" }, SavedServers().Select(s => s.Name));
            CloseSettings();

            view = OpenSettings();
            // Reopening loads the saved list without marking the tab dirty.
            Assert.False(_app.Ui(() => Settings().IsDirty));
            _app.Ui(() =>
                        {
                            // Index 1 is the second entry, Second.
                            Field<ListBox>(view, "lbServers").SelectedIndex = 1;
                            Field<Button>(view, "btnDeleteServer").PerformClick();
                        });
            Run("cmd://application/tab/save");
            Assert.True(_app.WaitUntil(() => TreeNames().SequenceEqual(new[] { "Sample" }) && !Settings().IsDirty));
            Assert.Equal(new[] { "Sample" }, SavedServers().Select(s => s.Name));

            // Deletes again, now on the one remaining entry.
            Click(view, "btnDeleteServer");
            Run("cmd://application/tab/save");
            Assert.True(_app.WaitUntil(() => !InTree(SampleUrl) && !Settings().IsDirty));
            Assert.Empty(SavedServers());
            // Closing after a save must ask nothing, so the number of questions the fixture
            // recorded stays the same.
            var questions = _app.Questions.Count;
            CloseSettings();
            Assert.Equal(questions, _app.Questions.Count);
            Assert.False(_app.Ui(() => Button("cmd://application/tab/save").Enabled));
        }

        [Fact]
        public void AServerWithoutANameIsRefusedAndTheErrorShownBesideTheName()
        {
            var view = OpenSettings();
            Click(view, "btnNewServer");
            _app.Ui(() => Field<TextBox>(view, "tbServerUrl").Text = SampleUrl);
            // HandleSave is called directly. Validation fails on the missing name, so nothing is
            // saved and no node is added.
            Settings().HandleSave();

            Assert.Equal("Podaj nazwę serwera", _app.Ui(() => Field<ErrorProvider>(view, "epServers").GetError(Field<TextBox>(view, "tbServerName"))));
            Assert.Empty(SavedServers());
            Assert.False(InTree(SampleUrl));
            // The answer is queued before closing, so the unsaved-changes question gets No and the
            // edit is dropped.
            _app.Answer(DialogResult.No);
            CloseSettings();
            Assert.Equal("The settings have unsaved changes. Save them?", _app.Questions.Last());
            Assert.Empty(SavedServers());
        }

        [Fact]
        public void DiscoverAddsTheServersVisualStudioRegisteredOnce()
        {
            const string url = "http://tfs.example.com:8080/tfs";
            // Writes a server under the current user's registry key that discovery reads; the
            // finally block deletes the value again.
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\VisualStudio\9.0\TeamFoundation\Servers"))
            {
                key.SetValue("Example", url);
            }
            try
            {
                var view = OpenSettings();
                Click(view, "button2");
                // Discovering twice must still add the server only once, named by the URL's host.
                Click(view, "button2");
                var servers = _app.Ui(() => ((IEnumerable<ServerSettingsItem>)Field<BindingSource>(view, "bsServers").DataSource).ToList());
                Assert.Equal(new[] { "tfs.example.com" }, servers.Select(s => s.Name));
                Assert.Equal(url, servers[0].Url);
                // The new entry makes the tab dirty, so closing asks to save, and No drops it.
                _app.Answer(DialogResult.No);
                CloseSettings();
            }
            finally
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\VisualStudio\9.0\TeamFoundation\Servers", true))
                {
                    key.DeleteValue("Example");
                }
            }
        }

        [Theory]
        [InlineData(Keys.F4, "Left")]
        [InlineData(Keys.Control | Keys.H, "Right")]
        public void TheShortcutHidesAndShowsItsSideBar(Keys keys, string sideBar)
        {
            // Each shortcut belongs to the side bar registered in the container under that name:
            // F4 to Left, Ctrl+H to Right.
            var bar = _app.Ui(() => StructureMap.ObjectFactory.GetNamedInstance<ISideBar>(sideBar));
            Assert.True(bar.Visible);
            // Each press toggles the bar, and the change is waited for because it is seen on the
            // UI.
            Press(keys);
            Assert.True(_app.WaitUntil(() => !bar.Visible));
            Press(keys);
            Assert.True(_app.WaitUntil(() => bar.Visible));
        }

        [Fact]
        public void AboutShowsTheNameAndVersion()
        {
            // Answered OK in advance; the fixture records About's text as the last question.
            _app.Answer(DialogResult.OK);
            Run("cmd://application/about");
            var about = _app.Questions.Last();
            Assert.Contains(_app.Ui(() => _app.App.ShellView.Text), about);
            // The application assembly's version must follow the word Version in the text.
            Assert.Contains("Version " + typeof(TfsSpotlightApplication).Assembly.GetName().Version, about);
        }

        /// <summary>
        /// The program itself, twice, in its own isolated storage; closing its window is Exit.
        /// </summary>
        [Fact]
        public void ExitSavesTheLayoutThatTheNextStartAppliesAndEndsTheProcess()
        {
            // A fresh folder for this test; both starts use it, so the second start reads what the
            // first saved.
            var config = Path.Combine(Path.GetTempPath(), "tfsspotlight-exit-" + Guid.NewGuid().ToString("N"));
            RunAndClose(config);
            // The first run's exit wrote exactly one layout file somewhere under the folder;
            // Single fails on none or on several.
            var file = Directory.GetFiles(config, "ShellLayout.state", SearchOption.AllDirectories).Single();
            var serializer = new XmlSerializer(typeof(ShellLayoutState));
            // Overwrites that file with a known location and size. The second run must start from
            // them and write the same values back when it exits.
            var bounds = new ShellLayoutState(new System.Drawing.Point(40, 30), new System.Drawing.Size(820, 610), FormWindowState.Normal, 200, true);
            using (var stream = File.Create(file))
            {
                serializer.Serialize(stream, bounds);
            }

            RunAndClose(config);
            using (var stream = File.OpenRead(file))
            {
                var saved = (ShellLayoutState)serializer.Deserialize(stream);
                Assert.Equal(bounds.Location, saved.Location);
                Assert.Equal(bounds.Size, saved.Size);
            }
        }

        [Fact]
        public void HistoryKeepsEachWorkItemOnceNewestFirstAcrossStarts()
        {
            // The random prefix gives this test its own history file.
            var storage = Storage();
            var history = new HistoryService(storage);
            var other = new ServerDescriptor("Other", "http://localhost:8081/tfs", false);
            history.RegisterOperation(Entry(1, "First", SampleUrl));
            history.RegisterOperation(Entry(2, "Second", SampleUrl));
            // The same id on the same URL in other letter case counts as the same item: it
            // replaces First and moves to the front.
            history.RegisterOperation(Entry(1, "First renamed", SampleUrl.ToUpperInvariant()));
            // The same id on another server is a different item, so Second stays.
            history.RegisterOperation(new HistoryEntry { Id = 2, Title = "Other's second", Server = other });

            // A new HistoryService on the same storage reads what the first one saved, as a later
            // start would.
            var entries = new HistoryService(storage).GetHistory().Entries;
            Assert.Equal(new[] { "Other's second", "First renamed", "Second" }, entries.Select(e => e.Title));
            Assert.Equal(other.Url, entries[0].Server.Url);

            // ClearHistory must also empty the stored history, which a fresh service then reads as
            // empty.
            history.ClearHistory();
            Assert.Empty(new HistoryService(storage).GetHistory().Entries);
        }

        [Fact]
        public void AnExceptionNobodyCatchesIsLoggedAndShownInTheErrorDialog()
        {
            var message = "Nobody catches " + Guid.NewGuid();
            // As the message loop hands on an exception that an event handler let through.
            _app.App.ShellView.BeginInvoke(new Action(() => Application.OnThreadException(new InvalidOperationException(message))));

            UnhandledExceptionView dialog = null;
            // The exception was queued with BeginInvoke, so the test polls for the shown dialog
            // instead of waiting on the call.
            Assert.True(_app.WaitUntil(() => (dialog = Application.OpenForms.OfType<UnhandledExceptionView>().FirstOrDefault(f => f.Visible)) != null));
            Assert.Equal(message, _app.Ui(() => Field<Label>(dialog, "_messageLabel").Text));
            // Setting DialogResult closes the dialog. The log file beside the test binaries must
            // then hold the message.
            _app.Ui(() => dialog.DialogResult = DialogResult.OK);
            Assert.Contains(message, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TfsSpotlight.log")));
        }

        [Fact]
        public void IsolatedStorageGivesDefaultForAMissingFile()
        {
            // A file that does not exist loads as null for a class type.
            Assert.Null(_app.Resolve<IIsolatedStorageService>().Load<ApplicationSettings>("StartTests.missing." + Guid.NewGuid()));
        }

        #region Helpers

        private object OpenSettings()
        {
            Run("cmd://application/openSettings");
            var view = _app.Ui(() => Settings().Control);
            // The tab is ready once its servers binding source holds a list of ServerSettingsItem.
            Assert.True(_app.WaitUntil(() => Field<BindingSource>(view, "bsServers").DataSource is IList<ServerSettingsItem>));
            return view;
        }

        private void AddServer(object view, string name)
        {
            // New server starts an empty entry, which the name and URL boxes then edit.
            Click(view, "btnNewServer");
            _app.Ui(() =>
                        {
                            Field<TextBox>(view, "tbServerName").Text = name;
                            Field<TextBox>(view, "tbServerUrl").Text = SampleUrl;
                        });
        }

        private IOptionsPresenter Settings()
        {
            // Null while the active tab is not the Settings tab.
            return _app.Resolve<ITabsService>().GetActiveTab<IOptionsPresenter>();
        }

        private void CloseSettings()
        {
            _app.Ui(() => _app.Resolve<ITabsService>().CloseTab(Settings()));
        }

        private void Run(string command)
        {
            _app.Ui(() => _app.Resolve<IMenuService>().RunCommand(command));
        }

        /// <summary>
        /// The key as the main window receives it.
        /// </summary>
        private void Press(Keys keys)
        {
            // ProcessCmdKey is protected, so it is called through reflection with an empty
            // message. Invoke dispatches virtually, so the main window's own override handles the
            // key.
            _app.Ui(() => typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                              .Invoke(_app.App.ShellView, new object[] { new Message(), keys }));
        }

        private void Click(object view, string button)
        {
            _app.Ui(() => Field<Button>(view, button).PerformClick());
        }

        private static T Field<T>(object view, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, and
            // the GetValue call then throws.
            return (T)view.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        private ToolStripItem Button(string command)
        {
            // Found by item name across every tool strip under the main window; First throws if
            // none has it.
            return Descendants(_app.App.ShellView).OfType<ToolStrip>().SelectMany(t => t.Items.Find(command, true)).First();
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private bool InTree(string url)
        {
            return _app.Ui(() => TreeNode(url) != null);
        }

        private string[] TreeNames()
        {
            // Only servers on the sample URL whose node is still in a tree, so removed servers do
            // not count.
            return _app.Ui(() => _app.Resolve<IServersModel>().DataSource.Where(s => s.ServeDescriptor.Url == SampleUrl)
                                     .Select(s => (TreeNode)s.View).Where(n => n.TreeView != null).Select(n => n.Text).ToArray());
        }

        private TreeNode TreeNode(string url)
        {
            var server = _app.Resolve<IServersModel>().DataSource.FirstOrDefault(s => s.ServeDescriptor.Url == url);
            var node = server != null ? (TreeNode)server.View : null;
            // A node taken out of the tree has no TreeView, so it counts as absent.
            return node != null && node.TreeView != null ? node : null;
        }

        private IList<ServerDescriptor> SavedServers()
        {
            return _app.Resolve<IUserSettingsService>().GetServers();
        }

        private static HistoryEntry Entry(int id, string title, string url)
        {
            return new HistoryEntry { Id = id, Title = title, Server = new ServerDescriptor("Sample", url, false), ModificationDate = DateTime.Now };
        }

        /// <summary>
        /// The program's isolated storage, under file names of these tests.
        /// </summary>
        private IIsolatedStorageService Storage()
        {
            // The random prefix keeps these file names apart from the program's own and from other
            // runs.
            return new PrefixedStorage(new IsolatedStorageService(_app.Resolve<ILogger>()), "StartTests." + Guid.NewGuid().ToString("N") + ".");
        }

        /// <summary>
        /// Passes each call to the inner storage, with the prefix put before the file name.
        /// </summary>
        private class PrefixedStorage : IIsolatedStorageService
        {
            private readonly IIsolatedStorageService _storage;
            private readonly string _prefix;

            public PrefixedStorage(IIsolatedStorageService storage, string prefix)
            {
                _storage = storage;
                _prefix = prefix;
            }

            public void Save<T>(T entity, string fileName)
            {
                _storage.Save(entity, _prefix + fileName);
            }

            public T Load<T>(string fileName)
            {
                return _storage.Load<T>(_prefix + fileName);
            }
        }

        /// <summary>
        /// Starts TfsSpotlight.exe with its isolated storage under the folder, waits for its window and
        /// closes it as a window manager would; the process must end by itself.
        /// </summary>
        private void RunAndClose(string config)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TfsSpotlight.exe");
            // Runs the executable under mono with its path quoted. UseShellExecute must be false
            // for the environment variables below to apply.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            // Both XDG folders point at the test's folder, where the program's storage then lives;
            // the third variable passes the fixture's data file.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            start.EnvironmentVariables["XDG_DATA_HOME"] = config;
            start.EnvironmentVariables["TFS_STANDIN_DATA"] = _app.DataFile;
            // The title is built from the executable's product version in the same form as the
            // program's window text.
            var title = "TfsSpotlight v" + FileVersionInfo.GetVersionInfo(exe).ProductVersion + " BETA by BrinoTix";
            // The window of the program under the App fixture may have the same title.
            var others = X11.FindWindows(title);
            using (var program = Process.Start(start))
            {
                try
                {
                    var window = IntPtr.Zero;
                    // Its window is created before the layout is applied and shown once the program is built.
                    Assert.True(SpinWait(() => (window = X11.FindWindows(title).Except(others).FirstOrDefault()) != IntPtr.Zero, 60000), "no window " + title);
                    X11.Close(window);
                    Assert.True(program.WaitForExit(30000));
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    // Kills only a process still running, so a failed assertion does not leave it
                    // behind for later tests.
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }
                }
            }
        }

        private static bool SpinWait(Func<bool> condition, int timeoutMs)
        {
            // Polls every 200 ms on the calling thread. The condition is checked after each sleep
            // before the deadline test, so a true result on any check wins.
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(200);
            }
            return true;
        }

        /// <summary>
        /// Finds the shown top-level windows of a title and asks one to close (WM_DELETE_WINDOW), through Xlib.
        /// </summary>
        private static class X11
        {
            private const string Lib = "libX11.so.6";

            /// <summary>
            /// XWindowAttributes up to its map state.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 256)]
            private struct WindowAttributes
            {
                /// <summary>
                /// Fields follow XWindowAttributes in order, up to map_state, with Xlib's
                /// long-sized members as IntPtr. The declared size leaves room for the members not
                /// listed, which XGetWindowAttributes also writes.
                /// </summary>
                public int X, Y, Width, Height, BorderWidth, Depth;
                public IntPtr Visual, Root;
                public int Class, BitGravity, WinGravity, BackingStore;
                public IntPtr BackingPlanes, BackingPixel;
                public int SaveUnder;
                public IntPtr Colormap;
                public int MapInstalled, MapState;
            }

            /// <summary>
            /// Laid out as XClientMessageEvent with its first two data words. The declared size
            /// covers the whole event that XSendEvent reads.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 192)]
            private struct ClientMessageEvent
            {
                public int Type;
                public IntPtr Serial;
                public int SendEvent;
                public IntPtr Display;
                public IntPtr Window;
                public IntPtr MessageType;
                public int Format;
                public IntPtr Data0;
                public IntPtr Data1;
            }

            [DllImport(Lib)] private static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport(Lib)] private static extern int XCloseDisplay(IntPtr display);
            [DllImport(Lib)] private static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport(Lib)] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
            [DllImport(Lib)] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
            [DllImport(Lib)] private static extern int XFree(IntPtr data);
            [DllImport(Lib)] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
            [DllImport(Lib)] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessageEvent e);
            [DllImport(Lib)] private static extern int XFlush(IntPtr display);
            [DllImport(Lib)] private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, out WindowAttributes attributes);

            public static List<IntPtr> FindWindows(string title)
            {
                var display = XOpenDisplay(IntPtr.Zero);
                try
                {
                    IntPtr root, parent, children;
                    int count;
                    // Only the direct children of the root are listed, so only top-level windows
                    // are checked. children is an Xlib array of count window ids, read one pointer
                    // width at a time.
                    XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out count);
                    var found = new List<IntPtr>();
                    for (var i = 0; i < count; i++)
                    {
                        var window = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                        IntPtr name;
                        WindowAttributes attributes;
                        // Windows without a name are skipped. A fetched name is freed whether or
                        // not it matches.
                        if (XFetchName(display, window, out name) != 0 && name != IntPtr.Zero)
                        {
                            // Mapped and viewable (IsViewable).
                            if (Marshal.PtrToStringAnsi(name) == title && XGetWindowAttributes(display, window, out attributes) != 0 && attributes.MapState == 2)
                            {
                                found.Add(window);
                            }
                            XFree(name);
                        }
                    }
                    if (children != IntPtr.Zero)
                    {
                        XFree(children);
                    }
                    return found;
                }
                finally
                {
                    // Closing the display in finally keeps a failing lookup from leaving the
                    // connection open.
                    XCloseDisplay(display);
                }
            }

            public static void Close(IntPtr window)
            {
                var display = XOpenDisplay(IntPtr.Zero);
                // A WM_PROTOCOLS client message whose first word is the WM_DELETE_WINDOW atom,
                // sent to the window with no event mask. The program receives it as a close
                // request.
                var message = new ClientMessageEvent
                                  {
                                      Type = 33, // ClientMessage
                                      Window = window,
                                      MessageType = XInternAtom(display, "WM_PROTOCOLS", false),
                                      Format = 32,
                                      Data0 = XInternAtom(display, "WM_DELETE_WINDOW", false)
                                  };
                XSendEvent(display, window, false, IntPtr.Zero, ref message);
                // XFlush sends the queued event before the display connection is closed.
                XFlush(display);
                XCloseDisplay(display);
            }
        }

        #endregion
    }
}
