/*
 * The go-to-work-item tool strip sets and reads its text, manages ToolStripMenuItem drop-down
 * entries and focus, and gives a ControlInvoker for the strip. Unlike its presenter, it has no
 * PluginFamily attribute.
 */
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Views.GoToWorkItem
{
    [Author("Jan Nowak")]
    public interface IGoToWorkItemView
    {
        void AttachPresenter(IGoToWorkItemPresenter presenter);

        void ShowDropDown();
        string GetTextBoxText();
        void AddDropDownItem(ToolStripMenuItem item);
        void HideDropDown();
        void RemoveDropDownItem(ToolStripMenuItem item);
        void ClearDropDownItems();
        void SetFocusToWorkItemIdTextBox();
        ControlInvoker ToolStripInvoker { get; }
        void SetContent(string content);
    }
}
