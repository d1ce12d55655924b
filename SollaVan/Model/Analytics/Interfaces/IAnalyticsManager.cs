/*
 * Contract through which SollaVanFacade holds its analytics manager, covering identification and
 * command tracking.
 */
namespace SollaVan.Model.Analytics.Interfaces
{
    public interface IAnalyticsManager
    {
        void Identify(string userEmail);
        void Track(string command, string[] parameters);
    }
}
