using System;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    /// <summary>
    /// A work item opened by the user, kept in the history.
    /// </summary>
    [Serializable]
    [Author("Jan Nowak")]
    public class HistoryEntry
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public ServerDescriptor Server { get; set; }

        public DateTime ModificationDate { get; set; }
    }
}
