/*
 * Guards one busy flag with a monitor lock. BeginWork claims the flag only when it is free and
 * returns false otherwise. WaitAndBeginWork blocks until the flag is free and then claims it.
 * WaitTillEnd blocks until the flag is free without claiming it. EndWork clears the flag and wakes
 * the waiters, so each successful claim must be followed by EndWork or those waiters block for
 * good.
 */
using System.Threading;
using StructureMap;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    /// <summary>
    /// One unit of work at a time; each presenter gets its own worker.
    /// </summary>
    [Pluggable("Worker")]
    public class Worker : IWorker
    {
        private readonly object _sync = new object();
        private bool _isWorking;

        public bool IsWorking
        {
            get
            {
                lock (_sync)
                {
                    return _isWorking;
                }
            }
        }

        public bool BeginWork()
        {
            lock (_sync)
            {
                if (_isWorking)
                {
                    return false;
                }

                _isWorking = true;
                return true;
            }
        }

        public void WaitAndBeginWork()
        {
            lock (_sync)
            {
                // This is a while and not an if because PulseAll wakes every waiter. Once the
                // first one claims the flag again, the others find it set and must wait once more.
                while (_isWorking)
                {
                    Monitor.Wait(_sync);
                }

                _isWorking = true;
            }
        }

        /// <summary>
        /// Wakes every thread waiting for the end.
        /// </summary>
        public void EndWork()
        {
            lock (_sync)
            {
                _isWorking = false;
                Monitor.PulseAll(_sync);
            }
        }

        public void WaitTillEnd()
        {
            lock (_sync)
            {
                while (_isWorking)
                {
                    Monitor.Wait(_sync);
                }
            }
        }
    }
}
