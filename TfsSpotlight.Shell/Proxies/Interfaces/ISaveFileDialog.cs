/*
 * Save-file dialog wrapper: set the filter, index and RestoreDirectory, call Show for a
 * DialogResult, and read SelectedFileName.
 */
using System.Windows.Forms;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    [PluginFamily]
    public interface ISaveFileDialog
    {
        DialogResult Show();

        void SetFilter(string filter, int filterIndex);

        string SelectedFileName { get; }

        bool RestoreDirectory { set; }
    }
}
