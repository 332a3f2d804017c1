using System;

namespace Lorlatra.TfsSpotlight.Shell.Services
{
    /// <summary>
    /// A version of the application and where its update package and release notes are.
    /// </summary>
    public class VersionInfo
    {
        public VersionInfo(string version, string package, string reference)
        {
            Version = new Version(version);
            Package = package;
            Reference = reference;
        }

        public VersionInfo(Version version) : this(version.ToString(), string.Empty, string.Empty)
        {
        }

        public Version Version { get; private set; }

        public string Package { get; private set; }

        public string Reference { get; private set; }

        /// <summary>
        /// A missing side is never newer or older.
        /// </summary>
        public static bool operator >(VersionInfo left, VersionInfo right)
        {
            return left != null && right != null && left.Version > right.Version;
        }

        public static bool operator <(VersionInfo left, VersionInfo right)
        {
            return right > left;
        }
    }
}
