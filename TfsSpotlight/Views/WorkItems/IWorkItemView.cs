/*
 * A work item's view handles the caption, enable/disable and messages, and gives the Team
 * Foundation WorkItemFormControl it holds and a ControlInvoker.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.WorkItems
{
    [PluginFamily("WorkItemView")]
    [Author("Jan Nowak")]
    public interface IWorkItemView : IBaseControl
    {
        void SetCaption(string caption);
        void Disable();
        void Enable();

        WorkItemFormControl GetWorkItemControl();
        ControlInvoker Invoker { get; }
    }
}
