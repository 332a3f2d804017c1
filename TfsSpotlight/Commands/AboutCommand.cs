/*
 * Shows a message box over the main window, titled with the application's name. Its text is the
 * Messages.MsgAbout format filled with the name, a newline and this assembly's version.
 */
using System;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Commands
{
    /// <summary>
    /// The application's name and version in a message over the main window.
    /// </summary>
    [Pluggable("cmd://application/about")]
    [Author("Sample Author")]
    public class AboutCommand : ICommand
    {
        private ApplicationController ApplicationController { get; set; }
        private Form MainForm { get; set; }

        public AboutCommand(IApplicationController applicationController, Form mainForm)
        {
            // The constructor casts to the concrete class to reach ApplicationName, so any other
            // IApplicationController makes building the command throw an InvalidCastException.
            ApplicationController = (ApplicationController)applicationController;
            MainForm = mainForm;
        }

        public void Execute()
        {
            var name = ApplicationController.ApplicationName;
            MessageBox.Show(MainForm, string.Format(Messages.MsgAbout, name, Environment.NewLine, typeof(AboutCommand).Assembly.GetName().Version),
                            name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
