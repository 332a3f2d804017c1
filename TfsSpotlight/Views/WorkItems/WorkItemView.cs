/*
 * Builds a user control with a work item form filling it below a header docked at the top. A
 * ControlInvoker bound to the control runs each change to them. SetCaption, Disable and Enable
 * each wrap one property set in RunInControlsThread. GetWorkItemControl returns the form itself,
 * so calls made on it pass through no invoker.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.WorkItems
{
    /// <summary>
    /// A work item's form under a caption header; every member may be called off the UI thread.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("WorkItemView")]
    public class WorkItemView : BaseUserControl, IWorkItemView
    {
        private readonly KryptonHeader _header;
        private readonly WorkItemFormControl _form;

        public WorkItemView()
        {
            _form = new WorkItemFormControl { Dock = DockStyle.Fill };
            _header = new KryptonHeader { Dock = DockStyle.Top, HeaderStyle = HeaderStyle.Secondary };
            // Docking is laid out from the last control added to the first. The header, added
            // after the form, takes the top edge first, and the form fills what is left.
            Controls.Add(_form);
            Controls.Add(_header);
            Invoker = new ControlInvoker(this);
        }

        public ControlInvoker Invoker { get; private set; }

        public void SetCaption(string caption)
        {
            Invoker.RunInControlsThread(() => _header.Values.Heading = caption);
        }

        public void Disable()
        {
            Invoker.RunInControlsThread(() => _form.Enabled = false);
        }

        public void Enable()
        {
            Invoker.RunInControlsThread(() => _form.Enabled = true);
        }

        public WorkItemFormControl GetWorkItemControl()
        {
            return _form;
        }
    }
}
