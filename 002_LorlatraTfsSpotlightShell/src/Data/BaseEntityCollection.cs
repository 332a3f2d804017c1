using System.Collections.Generic;
using System.Linq;

namespace Lorlatra.TfsSpotlight.Shell.Data
{
    /// <summary>
    /// A list of entities, dirty when any of them is and valid when all of them are.
    /// </summary>
    public class BaseEntityCollection<T> : List<T> where T : IBaseEntity
    {
        public BaseEntityCollection()
        {
        }

        public BaseEntityCollection(IEnumerable<T> entities) : base(entities)
        {
        }

        public bool IsDirty
        {
            get { return this.Any(entity => entity.IsDirty); }
        }

        public bool IsValid
        {
            get { return this.All(entity => entity.IsValid); }
        }

        public void MarkOld()
        {
            ForEach(entity => entity.MarkOld());
        }
    }
}
