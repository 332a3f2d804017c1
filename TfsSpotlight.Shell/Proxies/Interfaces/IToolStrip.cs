/*
 * Tool strip contract: Clear and Visible as in IMenuStrip, Add for a CommandConfiguration or a raw
 * ToolStripItem, and its ControlInvoker exposed to callers.
 */
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Services;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces
{
    [PluginFamily]
    public interface IToolStrip
    {
        void Clear();

        bool Visible { get; set; }

        ControlInvoker ToolStripInvoker { get; }

        void Add(CommandConfiguration commandConfiguration);

        void Add(ToolStripItem item);
    }
}
