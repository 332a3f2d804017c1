/*
 * Writes log entries through Enterprise Library's static Logger, with one category for each kind
 * of message.
 */
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;
using StructureMap;
using SR = Lorlatra.TfsSpotlight.Shell.Properties.Messages;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Diagnostics;
using System;



namespace Lorlatra.TfsSpotlight.Shell.Services
{
    [Pluggable("Logger")]
    [Author("Sample Author")]
    public class LoggerService : ILogger
    {
        /// <summary>
        /// Activities go out with priority 100 and Verbose severity; the other kinds use priority
        /// 1, and every entry uses event id 1.
        /// </summary>
        public void WriteActivity(string activity)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(activity, "ACTIVITY", 100, 1, TraceEventType.Verbose);
        }

        public void WriteError(string error)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(error, "ERROR", 1, 1, TraceEventType.Error);
        }

        public void WriteWarning(string warning)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(warning, "WARNING", 1, 1, TraceEventType.Warning);
        }

        public void WriteInformation(string information)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(information, "INFORMATION", 1, 1, TraceEventType.Information);
        }

        /// <summary>
        /// Logs the exception and then each inner exception as a separate Critical entry, outermost
        /// first, each titled with its type; for example, a wrapper around an IOException gives two
        /// entries. The argument must not be null, since the loop reads its message before any
        /// check.
        /// </summary>
        public void WriteException(Exception exception)
        {
            do
            {
                string message = System.String.Format(SR.LoggerExceptionFormat, System.Environment.NewLine,
                    exception.Message, exception.StackTrace);

                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, "ERROR", 1, 1,
                    TraceEventType.Critical, System.String.Format(SR.LoggerExceptionMessage, exception.GetType()));

                exception = exception.InnerException;
            } while (exception != null);
        }
    }
}
