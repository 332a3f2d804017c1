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
        private readonly ApplicationController _applicationController;
        private readonly Form _mainForm;

        public AboutCommand(IApplicationController applicationController, Form mainForm)
        {
            _applicationController = (ApplicationController)applicationController;
            _mainForm = mainForm;
        }

        public void Execute()
        {
            var name = _applicationController.ApplicationName;
            MessageBox.Show(_mainForm, string.Format(Messages.MsgAbout, name, Environment.NewLine, typeof(AboutCommand).Assembly.GetName().Version),
                            name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
