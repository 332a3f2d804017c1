/*
 * Entity contract combining property-change notification and IDataErrorInfo validation with
 * IsDirty, IsValid and MarkOld.
 */
using System.ComponentModel;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Shell.Data
{
    [Author("Jane Doe")]
    public interface IBaseEntity : INotifyPropertyChanged, IDataErrorInfo
    {
        bool IsDirty { get; }

        void MarkOld();

        bool IsValid { get; }
    }
}
