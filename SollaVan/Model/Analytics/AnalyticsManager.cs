/*
 * Forwards user identification to the remote analytics service passed in at construction.
 * SollaVanFacade builds one over a RemoteAnalyticsService during Compose.
 */
using SollaVan.Model.Analytics.Interfaces;
using SollaVan.Model.Analytics.Remote.Interfaces;

namespace SollaVan.Model.Analytics
{
    public class AnalyticsManager: IAnalyticsManager
    {
        private IRemoteAnalyticsService _remoteAnalyticsService;

        public AnalyticsManager(IRemoteAnalyticsService remoteAnalyticsService)
        {
            _remoteAnalyticsService = remoteAnalyticsService;
        }

        /// <summary>
        /// Passes the email through unchanged, so any validation falls to the caller.
        /// </summary>
        public void Identify(string userEmail)
        {
            _remoteAnalyticsService.Identify(userEmail);
        }

        public void Track(string command, string[] parameters)
        {
        }
    }
}
