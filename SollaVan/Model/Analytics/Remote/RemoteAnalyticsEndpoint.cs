/*
 * Provides the concrete type for the member-less IRemoteAnalyticsEndpoint interface.
 */
using SollaVan.Model.Analytics.Remote.Interfaces;

namespace SollaVan.Model.Analytics.Remote
{
    public class RemoteAnalyticsEndpoint: IRemoteAnalyticsEndpoint
    {
    }
}
