/*
 * Declares an interface with no members, which RemoteAnalyticsEndpoint implements.
 */
namespace SollaVan.Model.Analytics.Remote.Interfaces
{
    public interface IRemoteAnalyticsEndpoint
    {
    }
}
