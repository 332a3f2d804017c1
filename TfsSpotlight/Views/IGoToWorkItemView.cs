/*
 * View side of the go-to-work-item control: an id text box plus a drop-down of server menu items
 * that the presenter adds, removes, shows and hides.
 */
using System.Windows.Forms;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Views
{
    [Author("Jan Kowalski")]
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
    }
}
