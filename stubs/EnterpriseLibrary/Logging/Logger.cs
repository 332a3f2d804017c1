// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging: Logger.Write appends one line per entry to a log file.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes entries to the file named by the appSettings key "LogFile" (relative paths are taken
    /// from the application's base directory), or to TfsSpotlight.log in the base directory.
    /// </summary>
    public static class Logger
    {
        private static readonly object SyncRoot = new object();

        public static void Write(object message, string category, int priority, int eventId, TraceEventType severity)
        {
            Write(message, category, priority, eventId, severity, string.Empty);
        }

        public static void Write(object message, string category, int priority, int eventId, TraceEventType severity, string title)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}{5}",
                DateTime.Now, severity, category, title, message, Environment.NewLine);

            lock (SyncRoot)
            {
                File.AppendAllText(GetLogFilePath(), line);
            }
        }

        private static string GetLogFilePath()
        {
            string path = ConfigurationManager.AppSettings["LogFile"];
            if (string.IsNullOrEmpty(path))
                path = "TfsSpotlight.log";

            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
