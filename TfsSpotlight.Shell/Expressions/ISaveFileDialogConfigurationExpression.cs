/*
 * Fluent chain from IDialogService.ConfigureSaveFileDialogBox that sets the filter, the filter
 * index and RestoreDirectory.
 */
namespace Lorlatra.TfsSpotlight.Shell.Expressions
{
    public interface ISaveFileDialogConfigurationExpression
    {
        ISaveFileDialogConfigurationExpression Filter(string filter, int filterIndex);

        ISaveFileDialogConfigurationExpression RestoreDirectory();
    }
}
