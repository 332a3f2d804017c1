/*
 * One action that takes no arguments and returns nothing.
 */
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.Core.Interfaces
{
    [Author("Sample Author")]
    public interface ICommand
    {
        void Execute();
    }
}
