using System.Windows.Forms;

namespace Lorlatra.TfsSpotlight.Shell
{
    /// <summary>
    /// Shows the splash screen while the main window is built.
    /// </summary>
    public class SplashScreenPresenter
    {
        private readonly SplashScreenView _view;

        public SplashScreenPresenter(SplashScreenView view)
        {
            _view = view;
        }

        public void Initialize(bool isBeta)
        {
            _view.SetApplicationName(Application.ProductName);
            _view.ShowBeta(isBeta);
        }

        /// <summary>
        /// Shows the splash and paints it at once, as no message loop runs yet: the window's
        /// events are handled here, so that it is drawn once it is mapped.
        /// </summary>
        public void FadeIn()
        {
            _view.Show();
            Application.DoEvents();
            _view.Refresh();
        }

        public void FadeOut()
        {
            _view.Close();
        }
    }
}
