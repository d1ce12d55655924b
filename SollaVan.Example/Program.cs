/*
 * Composes the SollaVan facade from the command-line email, promo tag and optional user id,
 * identifies the user, then tracks the promo tag.
 */
using System.Globalization;
using System.Threading.Tasks;
using AbCommons.Models;
using AbLanguage;
using AbLog;

namespace SollaVan.Example
{
    /// <summary>
    /// Calls SollaVan as an application does: SollaVan.Example &lt;email&gt; &lt;promoTag&gt; [userId].
    /// </summary>
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var appInformation = new AppInformation { AppId = 1, AppName = "SollaVan.Example", Version = 1.0, PromoTag = args[1] };
            SollaVanFacade.Compose(appInformation, args[0], args.Length > 2 ? args[2] : null, new Language(CultureInfo.CurrentCulture), new ConsoleLog());
            SollaVanFacade.Identify(args[0]);
            // Tracking before Compose throws, so this call must stay last.
            await SollaVanFacade.TrackPromoTag();
        }
    }
}
