/*
 * Singleton logging contract with one method for each kind of record: activities, errors,
 * warnings, information messages and whole exceptions.
 */
using System;
using Lorlatra.Common;
using StructureMap;
using StructureMap.Attributes;

namespace Lorlatra.TfsSpotlight.Shell.Services.Interfaces
{
    [PluginFamily("Logger", Scope = InstanceScope.Singleton)]
    [Author("Jane Doe")]
    public interface ILogger
    {
        void WriteActivity(string activity);
        
        void WriteError(string error);
        
        void WriteWarning(string warning);
        
        void WriteInformation(string information);
        
        void WriteException(Exception exception);
    }
}
