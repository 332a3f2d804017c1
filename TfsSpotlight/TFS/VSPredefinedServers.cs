/*
 * Collects team server names that Visual Studio 2005 (8.0) and 2008 (9.0) store under the current
 * user's registry, with 2005 entries first and the 2008 entries appended after them.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Lorlatra.Common;

namespace Lorlatra.TfsSpotlight.TFS
{
    [Author("Sample Author")]
    public static class VSPredefinedServers
    {
        private static string VisualStudio2005Key = @"Software\Microsoft\VisualStudio\8.0\TeamFoundation\Servers";
        private static string VisualStudio2008Key = @"Software\Microsoft\VisualStudio\9.0\TeamFoundation\Servers";

        public static string[] GetServerNames()
        {
            List<string> servers = AddServers(VisualStudio2005Key);
            // Nothing is de-duplicated, so a server listed under both versions appears twice.
            servers.AddRange(AddServers(VisualStudio2008Key));

            return servers.ToArray();
        }

        /// <summary>
        /// Returns an empty list when the key is missing, so an absent version adds nothing.
        /// </summary>
        private static List<string> AddServers(string keyName)
        {
            List<string> servers = new List<string>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName))
            {
                if (key != null)
                {
                    foreach (string valueName in key.GetValueNames())
                    {
                        // The value names are ignored, and each value's data, converted with
                        // ToString, is taken as the server name.
                        servers.Add(key.GetValue(valueName).ToString());
                    }
                }
            }

            return servers;
        }
    }
}
