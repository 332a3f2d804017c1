/*
 * Singleton StructureMap service whose only operation, QueueInPool, takes an Action to run.
 */
using System;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("AsyncService", Scope = InstanceScope.Singleton)]
    public interface IAsyncService
    {
        void QueueInPool(Action action);
    }
}
