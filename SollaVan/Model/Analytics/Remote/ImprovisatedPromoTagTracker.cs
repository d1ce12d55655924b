/*
 * Reports a promo tag to a license server and records tags the server accepts in a local file, so
 * later calls skip the network. The public TrackPromoTag validates its inputs and returns early
 * when IsPromoTagTracked finds the tag in the file. Otherwise it sends email, app and feature
 * parameters through InternetHelper.GetRequest, and appends the tag through the private overload
 * only when the reply parses as true. Reading and appending share the path from GetTrackFilePath;
 * when that path is empty, nothing is read or written and every call reaches the server.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using AbCommons.Helper;
using AbCommons.Models;

namespace SollaVan.Model.Analytics.Remote
{
    internal class ImprovisatedPromoTagTracker
    {
        private const string Api = "https://license.example/index.php";
        private const string ParameterEmail = "email";
        private const string ParameterPromoTag = "affiliate";
        private const string ParameterAppName = "appName";
        private const string ParameterAppId = "appId";
        private const string ParameterVersion = "version";
        private const string ParameterLanguageCode = "lang";
        private const string ParameterMethod = "method";

        public const string ParameterBuildNumber = "buildNumber";
        public const string ParameterBuildId = "buildId";


        public const string ParameterFeatureAdvertisment = "feat_adv";
        public const string ParameterFeatureRegistration = "feat_reg";
        public const string ParameterFeatureTip = "feat_tip";
        public const string ParameterFeatureExpires = "feat_exp";


        public static async Task TrackPromoTag(string email, AppInformation appInformation, CultureInfo cultureInfo)
        {
            // Whitespace-only emails are rejected too, with ArgumentNullException rather than
            // ArgumentException and "email" as the parameter name.
            if (string.IsNullOrWhiteSpace(email)) throw new ArgumentNullException(ParameterEmail);
            if (appInformation == null) throw new ArgumentNullException(nameof(appInformation));
            if (appInformation.AppId <= 0)
                throw new ArgumentException("AppInformation.AppId has to be greater then 0");
            if (string.IsNullOrWhiteSpace(appInformation.PromoTag)) throw new ArgumentNullException("PromoTag");


            // Checked before any request is built, so an already recorded tag costs only a file
            // read.
            if (IsPromoTagTracked(appInformation)) return;

            var parameter = new Dictionary<string, string>
            {
                {ParameterMethod, "isEnabled"},
                {ParameterEmail, email},
                {ParameterAppId, appInformation.AppId.ToString()},
                {ParameterVersion, appInformation.Version.ToString(CultureInfo.InvariantCulture)},
                {ParameterPromoTag, appInformation.PromoTag}
            };
            // Build number, build id and app name are sent only when non-blank, while the four
            // feature values below are always sent.
            if (!string.IsNullOrWhiteSpace(appInformation.BuildNumber))
                parameter.Add(ParameterBuildNumber, appInformation.BuildNumber);
            if (!string.IsNullOrWhiteSpace(appInformation.BuildId)) parameter.Add(ParameterBuildId, appInformation.BuildId);


            if (!string.IsNullOrWhiteSpace(appInformation.AppName))
                parameter.Add(ParameterAppName, appInformation.AppName);

            parameter.Add(ParameterFeatureAdvertisment, appInformation.Features.Advertisements.ToString());
            parameter.Add(ParameterFeatureExpires, appInformation.Features.Expires.ToString());
            parameter.Add(ParameterFeatureRegistration, appInformation.Features.LiteRegistration.ToString());
            parameter.Add(ParameterFeatureTip, appInformation.Features.TipScreen.ToString());


            // With no culture, the lang parameter is left out entirely.
            if (cultureInfo != null) parameter.Add(ParameterLanguageCode, cultureInfo.Name);


            // When the environment variable is set, it replaces the built-in endpoint.
            var result = await InternetHelper.GetRequest(Environment.GetEnvironmentVariable("SOLLAVAN_LICENSE_API") ?? Api, parameter, 15000);
            // A null or empty reply records nothing, so the next call asks the server again. A
            // reply Boolean.Parse cannot read (anything but true or false, ignoring case and
            // surrounding whitespace) escapes as FormatException.
            if (!string.IsNullOrEmpty(result))
            {
                if (Boolean.Parse(result)) TrackPromoTag(appInformation);
            }
        }

        private static bool IsPromoTagTracked(AppInformation appInformation)
        {
            var appList = LoadTracks(appInformation);
            // Matching is by whole line and case-sensitive, so "Promo" and "promo" count as
            // different tags.
            if (appList.Count > 0 && appList.Contains(appInformation.PromoTag)) return true;
            return false;
        }

        private static void TrackPromoTag(AppInformation appInformation)
        {
            // Re-reads the file before appending, so a tag already present is not written a second
            // time.
            if (!IsPromoTagTracked(appInformation))
            {
                var path = GetTrackFilePath(appInformation);
                if (!string.IsNullOrEmpty(path))
                    File.AppendAllLines(path, new List<string> { appInformation.PromoTag });
            }
        }

        private static List<string> LoadTracks(AppInformation appInformation)
        {
            var result = new List<string>();
            var path = GetTrackFilePath(appInformation);
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                result = new List<string>(File.ReadAllLines(path));
            return result;
        }

        /// <summary>
        /// An empty string means no local app-data folder is available, and callers then skip all
        /// file access.
        /// </summary>
        private static string GetTrackFilePath(AppInformation appInformation)
        {
            var localAppDataPath = ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation);
            if (!string.IsNullOrEmpty(localAppDataPath)) return Path.Combine(localAppDataPath, "info.file");

            return string.Empty;
        }
    }
}
