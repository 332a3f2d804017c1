using System;
using System.Net;
using Microsoft.TeamFoundation.Client;
using Lorlatra.Common;
using Lorlatra.TfsSpotlight.Shell.Services;
using Lorlatra.TfsSpotlight.Shell.Services.Interfaces;

namespace Lorlatra.TfsSpotlight.TFS
{
    /// <summary>
    /// Asked when a server refuses the current credentials: tells the user and offers no others, so
    /// the connect fails as not authorized.
    /// </summary>
    [Author("Jan Nowak")]
    public class NotifyAuthenticationNeededCredencialsProvider : ICredentialsProvider
    {
        private IMonitService MonitService { get; set; }

        public NotifyAuthenticationNeededCredencialsProvider(IMonitService monitService)
        {
            MonitService = monitService;
        }

        public ICredentials GetCredentials(Uri uri, ICredentials failedCredentials)
        {
            MonitService.ShowStatusMessage(String.Format(Messages.MsgAuthenticationNeeded, uri), MessageSeverity.Warning);
            return null;
        }

        public void NotifyCredentialsAuthenticated(Uri uri)
        {
        }
    }
}
