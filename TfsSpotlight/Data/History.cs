using System.Collections.Generic;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Data
{
    #region

    using System;

    #endregion

    /// <summary>
    ///   Class enclosing list of serialized query result
    /// </summary>
    [Serializable]
    [Author("Jan Nowak")]
    public class History
    {
        /// <summary>
        /// Readonly keeps the list instance fixed for the object's lifetime, while callers still
        /// change its contents through Entries.
        /// </summary>
        private readonly List<HistoryEntry> _entries;

        /// <summary>
        ///   Gets the entries.
        /// </summary>
        /// <value> The entries. </value>
        public List<HistoryEntry> Entries
        {
            get { return _entries; }
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="History" /> class.
        /// </summary>
        public History()
        {
            // Created here so a fresh history is never null.
            _entries = new List<HistoryEntry>();
        }
    }
}
