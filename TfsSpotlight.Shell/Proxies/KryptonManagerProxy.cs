/*
 * Wraps the toolkit's KryptonManager behind the IKryptonManager interface and keeps the instance
 * it was given.
 */
using ComponentFactory.Krypton.Toolkit;
using Lorlatra.TfsSpotlight.Shell.Proxies.Interfaces;

namespace Lorlatra.TfsSpotlight.Shell.Proxies
{
    public class KryptonManagerProxy : IKryptonManager
    {
        private KryptonManager _kryptonManager;

        public KryptonManagerProxy(KryptonManager kryptonManager)
        {
            _kryptonManager = kryptonManager;
        }
    }
}
