using System.Collections.Generic;

namespace Lorlatra.TfsSpotlight.Shell.Data
{
    /// <summary>
    /// A list of entities.
    /// </summary>
    public class BaseEntityCollection<T> : List<T> where T : IBaseEntity
    {
        public BaseEntityCollection()
        {
        }
    }
}
