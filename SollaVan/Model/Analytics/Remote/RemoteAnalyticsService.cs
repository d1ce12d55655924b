/*
 * Supplies the IRemoteAnalyticsService implementation that SollaVanFacade wires into its
 * AnalyticsManager during Compose.
 */
using SollaVan.Model.Analytics.Remote.Interfaces;

namespace SollaVan.Model.Analytics.Remote
{
    public class RemoteAnalyticsService: IRemoteAnalyticsService
    {
        public void Identify(string userEmail)
        {
        }
    }
}
