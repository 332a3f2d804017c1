/*
 * Tests the update check against a local HttpListener that serves an XML manifest naming a chosen
 * version. Each test calls CheckForUpdates through the fixture, then polls either the shell's
 * header bar or the log file until the expected result shows. Serve starts the listener and a
 * background thread that answers requests, and disposing the returned listener ends both.
 * LogLength is taken before a check so that LogSince reads only the lines written after it. The
 * third test starts no listener, so the manifest cannot be reached.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using Xunit;
using SR = Lorlatra.TfsSpotlight.Shell.Properties.Messages;

namespace Lorlatra.TfsSpotlight.Tests
{
    /// <summary>
    /// The update check against a manifest served on 127.0.0.1 (tests/App.config names it).
    /// </summary>
    [Collection("App")]
    public class UpdateTests
    {
        private const string Prefix = "http://127.0.0.1:48117/";
        private readonly AppFixture _app;

        public UpdateTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void NewerVersionIsOfferedAndProceedingDownloadsThePackage()
        {
            // Removes any earlier package so that the content check below can only pass on a file
            // this test downloaded.
            File.Delete("UpdatePackage.zip");
            using (Serve("10001.0.0.0"))
            {
                _app.Resolve<IUpdateService>().CheckForUpdates();
                // WaitUntil polls, because the check and the offer it shows finish after
                // CheckForUpdates returns.
                Assert.True(_app.WaitUntil(() => MonitBar.Visible && MonitBar.Values.Heading.Contains("10001.0.0.0 is out")));

                // Raises the header's protected OnClick on the UI thread through reflection, as a
                // click on the offer would, which goes ahead with the update.
                _app.Ui(() => typeof(KryptonHeader).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(MonitBar, new object[] { EventArgs.Empty }));

                Assert.True(_app.WaitUntil(() => MonitBar.Values.Heading == SR.MsgApplicationUpdated));
                // The listener answers any path ending in .zip with the body "package", so this
                // text shows the file came from it.
                Assert.Equal("package", File.ReadAllText("UpdatePackage.zip"));
            }
            File.Delete("UpdatePackage.zip");
        }

        [Fact]
        public void SameVersionOffersNothing()
        {
            // Under the test runner there is no entry assembly, and the service takes 10000.0.0.0.
            var entry = Assembly.GetEntryAssembly();
            var current = entry == null ? "10000.0.0.0" : entry.GetName().Version.ToString();
            using (Serve(current))
            {
                // Only log text written after this point counts, so a message left by an earlier
                // test cannot satisfy the wait.
                var logged = LogLength();
                _app.Resolve<IUpdateService>().CheckForUpdates();
                Assert.True(_app.WaitUntil(() => LogSince(logged).Contains(SR.MsgRunningLatsetVersion)));
                // A null heading is read as empty, and it must not name the served version.
                Assert.DoesNotContain(current, _app.Ui(() => MonitBar.Values.Heading ?? string.Empty));
            }
        }

        [Fact]
        public void UnreachableManifestIsLoggedAndOffersNothing()
        {
            // No Serve call here, so nothing listens on the prefix and the manifest request fails.
            var logged = LogLength();
            var heading = _app.Ui(() => MonitBar.Values.Heading);
            _app.Resolve<IUpdateService>().CheckForUpdates();
            Assert.True(_app.WaitUntil(() => LogSince(logged).Contains(SR.MsgUpdateManifestNotFound)));
            Assert.Equal(heading, _app.Ui(() => MonitBar.Values.Heading));
        }

        private KryptonHeader MonitBar
        {
            // monitBar is a non-public field of the shell view, read through reflection on each
            // access.
            get { return (KryptonHeader)_app.App.ShellView.GetType().GetField("monitBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_app.App.ShellView); }
        }

        private static string LogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TfsSpotlight.log"); }
        }

        private static long LogLength()
        {
            // A log not yet created counts as length 0, so LogSince then reads from the start.
            return File.Exists(LogFile) ? new FileInfo(LogFile).Length : 0;
        }

        private static string LogSince(long position)
        {
            // ReadWrite sharing lets the log be opened while another handle is still writing to
            // it.
            using (var stream = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(position, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>
        /// Serves the manifest naming the version and the package until disposed.
        /// </summary>
        private static IDisposable Serve(string version)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            var manifest = string.Format("<Update><LatestVersion>{0}</LatestVersion><Package>{1}Package.zip</Package><Reference>{1}</Reference></Update>", version, Prefix);
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        // GetContext blocks until a request arrives, and it throws once the
                        // listener is closed, so the loop ends through the catch.
                        var context = listener.GetContext();
                        var body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.EndsWith(".zip") ? "package" : manifest);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
            // HttpListener is IDisposable, and disposing it stops the listening that the thread's
            // loop checks.
            return listener;
        }
    }
}
