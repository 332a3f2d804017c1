using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Data;
using Lorlatra.TfsSpotlight.Services.Interfaces;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;

namespace Lorlatra.TfsSpotlight.Services
{
    /// <summary>
    /// The work items the user opened, newest first, kept in isolated storage. Called from worker
    /// threads, so every change is made under a lock.
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("HistoryService")]
    public class HistoryService : IHistoryService
    {
        private const string HISTORY_FILE = "History.config";

        private readonly IIsolatedStorageService _isolatedStorageService;
        private readonly object _sync = new object();
        private History _history;

        public HistoryService(IIsolatedStorageService isolatedStorageService)
        {
            _isolatedStorageService = isolatedStorageService;
        }

        /// <summary>
        /// A copy, so the side bar can read it while another thread registers an operation.
        /// </summary>
        public History GetHistory()
        {
            lock (_sync)
            {
                var history = new History();
                history.Entries.AddRange(Load().Entries);
                return history;
            }
        }

        /// <summary>
        /// The entry goes to the top; an older entry of the same work item (id and server) is dropped.
        /// </summary>
        public void RegisterOperation(HistoryEntry operation)
        {
            lock (_sync)
            {
                var entries = Load().Entries;
                entries.RemoveAll(entry => entry.Id == operation.Id && Equals(entry.Server, operation.Server));
                entries.Insert(0, operation);
                _isolatedStorageService.Save(_history, HISTORY_FILE);
            }
        }

        public void ClearHistory()
        {
            lock (_sync)
            {
                Load().Entries.Clear();
                _isolatedStorageService.Save(_history, HISTORY_FILE);
            }
        }

        private History Load()
        {
            return _history ?? (_history = _isolatedStorageService.Load<History>(HISTORY_FILE) ?? new History());
        }
    }
}
