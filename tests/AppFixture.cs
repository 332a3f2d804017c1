using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Lorlatra.TfsSpotlight.Tests
{
    /// <summary>
    /// The real program, started once for the "App" collection on its own STA thread with a message loop:
    /// a copy of the sample server's data file (TFS_STANDIN_DATA) and a fresh isolated storage (XDG_CONFIG_HOME).
    /// Message boxes the program shows (questions, About) are answered from a queue (No when it is empty) and
    /// their texts are kept in Questions.
    /// </summary>
    public class AppFixture : IDisposable
    {
        private readonly Thread _thread;
        private readonly Queue<DialogResult> _answers = new Queue<DialogResult>();
        private readonly List<string> _questions = new List<string>();
        private Exception _startError;

        public TfsSpotlightApplication App { get; private set; }
        public string DataFile { get; private set; }

        public AppFixture()
        {
            var temp = Path.Combine(Path.GetTempPath(), "tfsspotlight-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            DataFile = Path.Combine(temp, "TfsStandInData.xml");
            File.Copy(FindSampleData(), DataFile);
            Environment.SetEnvironmentVariable("TFS_STANDIN_DATA", DataFile);
            // Mono keeps isolated storage under the XDG folders.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(temp, "xdg"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(temp, "xdg"));

            var started = new ManualResetEvent(false);
            _thread = new Thread(() =>
            {
                try
                {
                    App = new TfsSpotlightApplication { IsBeta = true };
                    App.Initialize();
                    App.ShellView.Shown += (sender, e) => started.Set();
                    var answering = new System.Windows.Forms.Timer { Interval = 50 };
                    answering.Tick += (sender, e) => AnswerMessageBoxes();
                    answering.Start();
                    Application.Run(App.ShellView);
                }
                catch (Exception exception)
                {
                    _startError = exception;
                    started.Set();
                }
            }) { IsBackground = true, Name = "App UI" };
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            if (!started.WaitOne(60000))
            {
                throw new TimeoutException("The program's window did not show within a minute.");
            }
            if (_startError != null)
            {
                throw new InvalidOperationException("The program did not start.", _startError);
            }
        }

        /// <summary>
        /// Texts of the message boxes shown so far.
        /// </summary>
        public List<string> Questions
        {
            get { lock (_questions) return new List<string>(_questions); }
        }

        /// <summary>
        /// Queues the answer to the next message box the program shows.
        /// </summary>
        public void Answer(DialogResult answer)
        {
            lock (_questions) _answers.Enqueue(answer);
        }

        public T Resolve<T>()
        {
            return Ui(() => StructureMap.ObjectFactory.GetInstance<T>());
        }

        public void Ui(Action action)
        {
            Ui<object>(() => { action(); return null; });
        }

        public T Ui<T>(Func<T> function)
        {
            return (T)App.ShellView.Invoke(function);
        }

        /// <summary>
        /// Polls the condition on the UI thread until it holds or the time is up; returns whether it held.
        /// </summary>
        public bool WaitUntil(Func<bool> condition, int timeoutMs = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Ui(condition))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return Ui(condition);
        }

        public void Dispose()
        {
            // The window is disposed rather than closed (closing runs Exit, which ends the process), so that
            // no live control is left for Mono to finalize when the test domain unloads.
            App.ShellView.Invoke(new Action(() =>
            {
                App.ShellView.Dispose();
                Application.ExitThread();
            }));
            _thread.Join(10000);
        }

        /// <summary>
        /// Runs on the UI thread, also inside a message box's modal loop.
        /// </summary>
        private void AnswerMessageBoxes()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible || form.DialogResult != DialogResult.None)
                {
                    continue;
                }
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                lock (_questions)
                {
                    _questions.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.DialogResult = _answers.Count > 0 ? _answers.Dequeue() : DialogResult.No;
                }
                return;
            }
        }

        private static string FindSampleData()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var path = Path.Combine(dir.FullName, "stubs", "TeamFoundation", "TfsStandInData.xml");
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TfsStandInData.xml");
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
