using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using StructureMap;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    /// <summary>
    /// The system clipboard, used from any thread: the calls run on an STA thread.
    /// </summary>
    [Pluggable("ClipboardService")]
    public class ClipboardService : IClipboardService
    {
        public void SetText(string content)
        {
            RunInSta(() => Clipboard.SetText(content));
        }

        public void SetImage(Image image)
        {
            RunInSta(() => Clipboard.SetImage(image));
        }

        public string GetText()
        {
            var text = string.Empty;
            RunInSta(() => text = Clipboard.GetText());
            return text;
        }

        /// <summary>
        /// Directly on an STA thread, else on a new one; its exception is thrown to the caller.
        /// </summary>
        private static void RunInSta(Action action)
        {
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                action();
                return;
            }

            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    error = exception;
                }
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            if (error != null)
            {
                throw error;
            }
        }
    }
}
