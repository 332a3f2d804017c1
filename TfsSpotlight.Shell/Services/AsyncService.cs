/*
 * Runs actions on thread-pool threads.
 */
using System.Threading;
using StructureMap;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [Pluggable("AsyncService")]
    public class AsyncService : IAsyncService
    {
        public void QueueInPool(System.Action action)
        {
            // Returns at once; the action runs later on a pool thread, so the caller never sees
            // its exceptions.
            ThreadPool.QueueUserWorkItem((state) =>
                                        {
                                            action.Invoke();
                                        });
        }
    }
}
