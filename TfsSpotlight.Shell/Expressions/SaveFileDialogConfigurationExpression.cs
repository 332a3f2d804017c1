/*
 * Offers chained setup calls for a save dialog. Each call writes to the wrapped dialog at once and
 * returns the same expression.
 */
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    /// <summary>
    /// Sets up the save dialog before it is shown.
    /// </summary>
    public class SaveFileDialogConfigurationExpression : ISaveFileDialogConfigurationExpression
    {
        private readonly ISaveFileDialog _saveFileDialog;

        public SaveFileDialogConfigurationExpression(ISaveFileDialog saveFileDialog)
        {
            _saveFileDialog = saveFileDialog;
        }

        public ISaveFileDialogConfigurationExpression Filter(string filter, int filterIndex)
        {
            // Filter and index are set in one call so that the index is applied against the new
            // filter list.
            _saveFileDialog.SetFilter(filter, filterIndex);
            return this;
        }

        public ISaveFileDialogConfigurationExpression RestoreDirectory()
        {
            _saveFileDialog.RestoreDirectory = true;
            return this;
        }
    }
}
