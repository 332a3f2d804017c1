/*
 * Minimal view for one work item: set the item, set the caption, and disable or enable.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
    public interface IWorkItemView
    {
        void SetDataSource(WorkItem workItem);
        void SetCaption(string caption);
        void Disable();
        void Enable();
    }
}
