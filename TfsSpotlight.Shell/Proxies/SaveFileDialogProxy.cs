/*
 * Wraps a WinForms SaveFileDialog so callers on any thread can set it up and show it. Calls that
 * change or show the dialog go through a ControlInvoker built on the owner control. Show blocks
 * the caller until the user closes the dialog.
 */
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    /// <summary>
    /// A save dialog shown over its owner window, on the owner's UI thread.
    /// </summary>
    public class SaveFileDialogProxy : ISaveFileDialog
    {
        #region Fields

        private readonly SaveFileDialog _saveFileDialog;
        private readonly Control _owner;
        private readonly ControlInvoker _ownerInvoker;

        #endregion Fields

        #region Constructors

        public SaveFileDialogProxy(SaveFileDialog saveFileDialog, Control owner)
        {
            _saveFileDialog = saveFileDialog;
            _owner = owner;
            _ownerInvoker = new ControlInvoker(owner);
        }

        #endregion Constructors

        #region Implementation of ISaveFileDialog

        public DialogResult Show()
        {
            // ShowDialog runs on the owner's thread, and its result is carried back to the waiting
            // caller.
            return _ownerInvoker.RunAndReturnInControlsThread(() => _saveFileDialog.ShowDialog(_owner));
        }

        public void SetFilter(string filter, int filterIndex)
        {
            _ownerInvoker.RunInControlsThread(() =>
            {
                _saveFileDialog.Filter = filter;
                _saveFileDialog.FilterIndex = filterIndex;
            });
        }

        /// <summary>
        /// Read directly, without the invoker; it holds the file chosen in the last Show.
        /// </summary>
        public string SelectedFileName
        {
            get { return _saveFileDialog.FileName; }
        }

        public bool RestoreDirectory
        {
            // Set directly, without the invoker, unlike the filter.
            set { _saveFileDialog.RestoreDirectory = value; }
        }

        #endregion Implementation of ISaveFileDialog
    }
}
