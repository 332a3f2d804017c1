/*
 * Entry point: sets up Windows Forms rendering, creates the application flagged as beta,
 * initializes it, then runs its shell view as the main form.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Lorlatra.TfsSpotlight
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Start the application, create instance TfsSpotlightApplication
            TfsSpotlightApplication tfsSpotlightApplication = new TfsSpotlightApplication();
            tfsSpotlightApplication.IsBeta = true;
            // Initialize runs before Application.Run, which blocks until the shell form closes.
            tfsSpotlightApplication.Initialize();
            Application.Run(tfsSpotlightApplication.ShellView as Form);
        }
    }
}
