using System;
using System.Threading;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Shell
{
    /// <summary>
    /// Logs the exceptions nobody caught and shows them in a dialog.
    /// </summary>
    public class UnhandledExceptionPresenter
    {
        private readonly UnhandledExceptionView _view;

        public UnhandledExceptionPresenter(UnhandledExceptionView view)
        {
            _view = view;
        }

        /// <summary>
        /// Creates the dialog's handle on this (the UI) thread, so exceptions of other threads are
        /// shown there.
        /// </summary>
        public void Initialize()
        {
            GC.KeepAlive(_view.Handle);
        }

        public void HandleThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Handle(e.Exception);
        }

        public void HandleUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Handle(e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject)));
        }

        private void Handle(Exception exception)
        {
            // A thread aborted as the application domain unloads is no error to show.
            if (exception is ThreadAbortException)
            {
                return;
            }

            GetLogger().WriteException(exception);
            _view.ShowException(exception.Message, exception.ToString());
        }

        /// <summary>
        /// The container's logger, or a plain one while the container cannot give it.
        /// </summary>
        private static ILogger GetLogger()
        {
            try
            {
                return ObjectFactory.GetInstance<ILogger>();
            }
            catch (Exception)
            {
                return new LoggerService();
            }
        }
    }
}
