/*
 * Routes user notices to two places. The status bar takes short messages, progress and questions;
 * the clickable monit bar takes messages that may carry a follow-up action. Each message is logged
 * at a level picked by its severity, and severity icons are built once and shared by all instances
 * through a static cache. The click on the monit bar, subscribed in the constructor, runs the
 * stored proceed handler only if ShowMonitMessage set one. Showing any other monit message, or
 * hiding the bar, drops it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    /// <summary>
    /// User notices: the status bar's message (with the severity's icon) and progress, questions,
    /// and the monit bar above the tabs. Every message is also written to the log.
    /// </summary>
    [Pluggable("MonitService")]
    public class MonitService : IMonitService
    {
        #region Fields

        /// <summary>
        /// Shared by all instances, so every service hands out the same Image objects. GetIcon
        /// reads and fills it under a lock.
        /// </summary>
        private static readonly Dictionary<MessageSeverity, Image> _icons = new Dictionary<MessageSeverity, Image>();

        private readonly IStatusBar _statusBar;
        private readonly IKryptonHeader _monitBar;
        private readonly ILogger _logger;

        /// <summary>
        /// Run when the user clicks the monit bar; only while a message with one is shown.
        /// </summary>
        private MethodInvoker _proceedHandler;

        #endregion Fields

        #region Constructors

        public MonitService(IStatusBar statusBar, IKryptonHeader monitBar, ILogger logger)
        {
            _statusBar = statusBar;
            _monitBar = monitBar;
            _logger = logger;

            // Subscribed once for the service's lifetime; whether a click does anything depends on
            // _proceedHandler at the time of the click.
            _monitBar.Click += (sender, e) => Proceed();
        }

        #endregion Constructors

        #region Implementation of IMonitService

        public void ClearStatusMessage()
        {
            _statusBar.ClearMessage();
        }

        public void ShowStatusMessage(string message, MessageSeverity severity)
        {
            // The message is logged before the status bar is updated.
            Log(message, severity);
            _statusBar.SetMessage(message, GetIcon(severity));
        }

        public void StartUnknownProgress()
        {
            _statusBar.StartProgress(ProgressBarStyle.Marquee);
        }

        public void StopProgress()
        {
            _statusBar.StopProgress();
        }

        public DialogResult ShowQuestion(string question, MessageBoxButtons buttons)
        {
            return _statusBar.ShowQuestion(question, buttons);
        }

        /// <summary>
        /// Clicking the monit bar hides it and runs the handler.
        /// </summary>
        public void ShowMonitMessage(string message, MethodInvoker proceedHandler)
        {
            Log(message, MessageSeverity.Information);
            _proceedHandler = proceedHandler;
            _monitBar.ShowMessage(message, GetIcon(MessageSeverity.Information));
        }

        public void HideMonitMessage()
        {
            _proceedHandler = null;
            _monitBar.Hide();
        }

        public void ShowMonitMessage(string message)
        {
            ShowMonitMessage(message, MessageSeverity.Information);
        }

        public void ShowMonitMessage(string message, MessageSeverity severity)
        {
            Log(message, severity);
            // Clears any handler left from an earlier message, so clicking this plain message does
            // nothing.
            _proceedHandler = null;
            _monitBar.ShowMessage(message, GetIcon(severity));
        }

        #endregion Implementation of IMonitService

        #region Private Methods

        private void Proceed()
        {
            // Copies the handler before hiding, because HideMonitMessage sets the field to null.
            var handler = _proceedHandler;

            if (handler == null)
            {
                return;
            }

            // Hiding first clears the handler, so a second click does not run it again. A handler
            // that shows a new monit message with its own handler keeps that new one.
            HideMonitMessage();
            handler();
        }

        private void Log(string message, MessageSeverity severity)
        {
            // Example: Retrieving and Saving go to the activity log, and Error and Exception to
            // the error log. Information, None and any other value fall through to the information
            // log.
            switch (severity)
            {
                case MessageSeverity.Error:
                case MessageSeverity.Exception:
                    _logger.WriteError(message);
                    break;
                case MessageSeverity.Warning:
                    _logger.WriteWarning(message);
                    break;
                case MessageSeverity.Retrieving:
                case MessageSeverity.Saving:
                    _logger.WriteActivity(message);
                    break;
                default:
                    _logger.WriteInformation(message);
                    break;
            }
        }

        /// <summary>
        /// A 16x16 picture of the system icon that fits the severity; none for None.
        /// </summary>
        private static Image GetIcon(MessageSeverity severity)
        {
            lock (_icons)
            {
                if (!_icons.ContainsKey(severity))
                {
                    var icon = GetSystemIcon(severity);
                    // Example: SystemIcons.Warning becomes a 16x16 bitmap. For None, GetSystemIcon
                    // returns null and null is stored, so later calls skip the lookup as well.
                    _icons.Add(severity, icon == null ? null : new Bitmap(icon.ToBitmap(), 16, 16));
                }

                return _icons[severity];
            }
        }

        private static Icon GetSystemIcon(MessageSeverity severity)
        {
            switch (severity)
            {
                case MessageSeverity.Information:
                    return SystemIcons.Information;
                case MessageSeverity.Warning:
                    return SystemIcons.Warning;
                case MessageSeverity.Error:
                case MessageSeverity.Exception:
                    return SystemIcons.Error;
                case MessageSeverity.Retrieving:
                case MessageSeverity.Saving:
                    return SystemIcons.Application;
                default:
                    return null;
            }
        }

        #endregion Private Methods
    }
}
