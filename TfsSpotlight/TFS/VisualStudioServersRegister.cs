using Lorlatra.Common;
using StructureMap;

namespace Lorlatra.TfsSpotlight.TFS
{
    /// <summary>
    /// The servers Visual Studio registered for the current user (read by VSPredefinedServers).
    /// </summary>
    [Author("Jan Nowak")]
    [Pluggable("VisualStudioServersRegister")]
    public class VisualStudioServersRegister : IVisualStudioServersRegister
    {
        public string[] GetServerNames()
        {
            return VSPredefinedServers.GetServerNames();
        }
    }
}
