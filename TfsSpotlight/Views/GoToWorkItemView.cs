/*
 * Adapts a tool strip split button and text box to the go-to-work-item presenter: button clicks,
 * text box key presses and drop-down openings are forwarded to it, and the presenter drives the
 * view back through the public methods. AttachPresenter must run before the user can raise those
 * events, since the handlers call the presenter without a null check. Most methods that touch a
 * control check InvokeRequired on the item's owner and, if needed, call themselves again through
 * Invoke so the work happens on the owner's thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell;

namespace Lorlatra.TfsSpotlight.Views.GoToWorkItem
{
    [Author("Sample Author")]
    public class GoToWorkItemView : IGoToWorkItemView
    {
        readonly ToolStripSplitButton _splitButton;
        readonly ToolStripTextBox _textBox;
        /// <summary>
        /// Set only by AttachPresenter and null until then.
        /// </summary>
        private IGoToWorkItemPresenter _presenter;

        public GoToWorkItemView(ToolStripSplitButton splitButton, ToolStripTextBox textBox)
        {
            _splitButton = splitButton;
            _textBox = textBox;
            // Mono lays a tool strip text box out at the width of its text, none while empty.
            _textBox.TextBox.MinimumSize = new Size(90, 0);
            _splitButton.Click += HandleSplitButtonClick;
            _textBox.KeyDown+=HandleTextBoxKeyDown;
            _splitButton.DropDownOpening += (sender, e) => _presenter.HandleDropDownOpening();

            // Only when the drop-down is a menu are both margins hidden, leaving its items without
            // check or image space.
            var dropDown = _splitButton.DropDown as ToolStripDropDownMenu;
            if(dropDown != null)
            {
                dropDown.ShowCheckMargin = false;
                dropDown.ShowImageMargin = false;
            }
        }

        #region IToolStripView Members
        public void AttachPresenter(IGoToWorkItemPresenter presenter)
        {
            _presenter = presenter;
        }

        #endregion
        
        void HandleSplitButtonClick(object sender, EventArgs e)
        {
            _presenter.HandleExecute();
        }

        void HandleTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            _presenter.HandleKeyDown(e.KeyCode);
        }

        #region IGoToWorkItemView Members

        public void ShowDropDown()
        {
            if (_splitButton.Owner.InvokeRequired)
            {
                _splitButton.Owner.Invoke(new Action(ShowDropDown));
                return;
            }

            _splitButton.ShowDropDown();
        }

        public void HideDropDown()
        {
            if (_splitButton.Owner.InvokeRequired)
            {
                _splitButton.Owner.Invoke(new Action(HideDropDown));
                return;
            }

            _splitButton.HideDropDown();
        }

        public string GetTextBoxText()
        {
            // Invoke blocks until the call on the owner's thread returns, and its object result is
            // cast back to the text.
            if (_textBox.Owner.InvokeRequired)
                return (string) _textBox.Owner.Invoke(new Func<string>(GetTextBoxText));

            return _textBox.Text;
        }

        public void AddDropDownItem(ToolStripMenuItem item)
        {
            if (_splitButton.Owner.InvokeRequired)
            {
                // The lambda carries the item into the repeated call on the owner's thread.
                _splitButton.Owner.Invoke(new Action(() => AddDropDownItem(item)));
                return;
            }

            _splitButton.DropDownItems.Add(item);
        }

        public void RemoveDropDownItem(ToolStripMenuItem item)
        {
            if (_splitButton.Owner.InvokeRequired)
            {
                _splitButton.Owner.Invoke(new Action(() => RemoveDropDownItem(item)));
                return;
            }

            _splitButton.DropDownItems.Remove(item);
        }

        public void ClearDropDownItems()
        {
            if (_splitButton.Owner.InvokeRequired)
            {
                _splitButton.Owner.Invoke(new Action(ClearDropDownItems));
                return;
            }

            _splitButton.DropDownItems.Clear();
        }

        public void SetFocusToWorkItemIdTextBox()
        {
            if (_textBox.Owner.InvokeRequired)
            {
                _textBox.Owner.Invoke(new Action(SetFocusToWorkItemIdTextBox));
                return;
            }

            _textBox.Focus();
            // Selecting all lets the next keystrokes replace whatever was typed before.
            _textBox.SelectAll();
        }

        public ControlInvoker ToolStripInvoker
        {
            // A new invoker is built around the button's owner on every access.
            get { return new ControlInvoker(_splitButton.Owner); }
        }

        /// <summary>
        /// Shows the chosen server and project as the button's tool tip.
        /// </summary>
        public void SetContent(string content)
        {
            // The tool tip is set through the invoker rather than through the InvokeRequired check
            // the other methods use.
            ToolStripInvoker.RunInControlsThread(() => _splitButton.ToolTipText = content);
        }

        #endregion
    }
}
