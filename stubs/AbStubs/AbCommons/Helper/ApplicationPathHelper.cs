// Stands in for the maker's AbCommons library: only the members that the project calls.
using System;
using System.IO;
using AbCommons.Models;

namespace AbCommons.Helper
{
    public static class ApplicationPathHelper
    {
        /// <summary>
        /// The app's folder, named after AppName, under the user's local application data; created
        /// when missing. An empty string when no folder can be resolved.
        /// </summary>
        public static string GetApplicationLocalAppDataPath(AppInformation appInformation)
        {
            var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (string.IsNullOrEmpty(root) || string.IsNullOrWhiteSpace(appInformation.AppName)) return string.Empty;

            return Directory.CreateDirectory(Path.Combine(root, appInformation.AppName)).FullName;
        }
    }
}
