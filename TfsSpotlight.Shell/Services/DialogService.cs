/*
 * Gives access to the shell's save-file dialog, both for configuring it and for asking the user
 * for a file name.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Expressions;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;
using System.Windows.Forms;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [Pluggable("DialogService")]
    [Author("Sample Author")]
    public class DialogService : IDialogService
    {
        #region Public Properties

        public ISaveFileDialog SaveFileDialog { get; set; }

        #endregion

        #region Constructors

        public DialogService(ISaveFileDialog saveFileDialog)
        {
            SaveFileDialog = saveFileDialog;      
        }

        #endregion

        #region Public Methods

        public ISaveFileDialogConfigurationExpression ConfigureSaveFileDialogBox()
        {
            // Each call returns a new expression wrapping the same dialog instance this service
            // holds.
            return new SaveFileDialogConfigurationExpression(SaveFileDialog);
        }

        /// <summary>
        /// Returns the chosen name only when the dialog ends with OK. Cancelling, or any other
        /// result, gives an empty string, which callers must treat as no file chosen.
        /// </summary>
        public string GetFileNameForSave()
        {
            if (SaveFileDialog.Show() == DialogResult.OK)
            {
                return SaveFileDialog.SelectedFileName;
            }

            return string.Empty;
        }

        #endregion
    }
}
