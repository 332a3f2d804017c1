using System;

namespace Lorlatra.TfsSpotlight.Shell.Exceptions
{
    /// <summary>
    /// A command, tool strip or context menu refers to something the menu service does not know.
    /// </summary>
    [Serializable]
    public class MenuConfigurationException : Exception
    {
        public MenuConfigurationException(string message) : base(message)
        {
        }

        public MenuConfigurationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
