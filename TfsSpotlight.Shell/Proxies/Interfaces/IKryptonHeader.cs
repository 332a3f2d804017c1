using System;
using System.Drawing;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    /// <summary>
    /// Banner header shown above the content area.
    /// </summary>
    [PluginFamily]
    public interface IKryptonHeader
    {
        void ShowMessage(string message);

        void Hide();

        void ShowMessage(string message, Image image);

        /// <summary>
        /// Raised on the UI thread when the user clicks the banner.
        /// </summary>
        event EventHandler Click;
    }
}
