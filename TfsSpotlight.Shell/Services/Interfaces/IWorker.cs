/*
 * Worker resolved per request, with IsWorking and begin, wait-and-begin, end and wait-till-end
 * operations; BeginWork returns a bool.
 */
using Lorlatra.Common;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [Author("Jane Doe")]
    [PluginFamily("Worker")]
    public interface IWorker
    {
        bool IsWorking { get; }

        bool BeginWork();

        void WaitAndBeginWork();

        void EndWork();

        void WaitTillEnd();
    }
}
