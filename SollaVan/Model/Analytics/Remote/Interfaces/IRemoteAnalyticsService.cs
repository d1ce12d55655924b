/*
 * Contract that AnalyticsManager forwards user identification to, taking the user's email.
 */
namespace SollaVan.Model.Analytics.Remote.Interfaces
{
    public interface IRemoteAnalyticsService
    {
        void Identify(string userEmail);
    }
}
