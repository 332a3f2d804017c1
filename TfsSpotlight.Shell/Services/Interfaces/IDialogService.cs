/*
 * Dialog service resolved by the name DialogService without a singleton scope. It offers
 * GetFileNameForSave and a fluent save dialog configuration.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Expressions;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [Author("Jane Doe")]
    [PluginFamily("DialogService")]
    public interface IDialogService
    {
        string GetFileNameForSave();

        ISaveFileDialogConfigurationExpression ConfigureSaveFileDialogBox();
    }
}
