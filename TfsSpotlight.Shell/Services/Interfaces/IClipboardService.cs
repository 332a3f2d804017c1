/*
 * Singleton clipboard wrapper: place text or an image on the clipboard, or read text back with
 * GetText.
 */
using System.Drawing;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("ClipboardService", Scope = InstanceScope.Singleton)]
    public interface IClipboardService
    {
        void SetText(string content);

        void SetImage(Image image);

        string GetText();
    }
}
