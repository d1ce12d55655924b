/*
 * Holds process-wide state that Compose sets once, and exposes analytics and promo-tag tracking
 * over it. Compose stores the app information, user email, language and logger, and builds an
 * AnalyticsManager over a RemoteAnalyticsService. Identify logs through AnalyticsFormatter and
 * then forwards the email. TrackPromoTag hands the stored email, app information and selected
 * culture to ImprovisatedPromoTagTracker. Both need Compose to have run first.
 */
using SollaVan.Model.Analytics;
using SollaVan.Model.Analytics.Interfaces;
using SollaVan.Model.Analytics.Remote;
using AbCommons.Models;
using AbLanguage;
using AbLog.Commons.Interfaces;
using System;
using System.Threading.Tasks;

namespace SollaVan
{
    public static class SollaVanFacade
    {
        private static string _userId;
        private static IAbLog _logger;
        private static string _userEmail;
        private static Language _language;
        private static AppInformation _appInformation;

        private static IAnalyticsManager _analyticsManager;
        private static readonly object LockObject = new object();

        public static bool IsComposed { get; private set; } = false;

        public static void Compose(
            AppInformation appInformation,
            string userEmail,
            string userId,
            Language language,
            IAbLog logger)
        {
            lock (LockObject)
            {
                // Later calls return here and keep the first call's values, even when their
                // arguments differ.
                if (IsComposed) return;
                // Fields are assigned as each check passes, so a failing check leaves earlier
                // fields set but IsComposed false, and a later Compose can still succeed.
                if (logger == null) throw new ArgumentNullException(nameof(logger));
                _logger = logger;
                if (language == null) throw new ArgumentNullException(nameof(language));
                _language = language;


                if (appInformation == null) throw new ArgumentNullException(nameof(appInformation));
                _appInformation = appInformation;
                if (string.IsNullOrEmpty(userEmail)) throw new ArgumentNullException(nameof(userEmail));
                _userEmail = userEmail;
                _userId = userId;
                _analyticsManager = new AnalyticsManager(new RemoteAnalyticsService());
                IsComposed = true;
            }
        }

        #region Analytics

        /// <summary>
        /// Makes no IsComposed check, so before Compose _logger is null and this throws
        /// NullReferenceException.
        /// </summary>
        public static void Identify(string userEmail)
        {
            _logger.Info(AnalyticsFormatter(userEmail));
            _analyticsManager.Identify(userEmail);
        }

        /// <summary>
        /// For example, "x" becomes "Analytics: x".
        /// </summary>
        public static string AnalyticsFormatter(string message)
        {
            return String.Format("Analytics: {0}", message);
        }

        public static async Task TrackPromoTag()
        {
            if(!IsComposed)throw new ApplicationException("You have to call Compose before you use TrackPromoTag");
            // A missing language or selected language gives a null culture, so no language code is
            // sent.
            await ImprovisatedPromoTagTracker.TrackPromoTag(_userEmail, _appInformation, _language?.SelectedLanguage?.CultureInfo);
        }


        #endregion
    }
}
