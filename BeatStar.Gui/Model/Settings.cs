using System.IO;
using System.Xml.Serialization;
using AbCommons.Helper;
using AbDefault;
using AbDefault.ViewModel.ViewModels.Settings;

namespace BeatStar.Gui.Model
{
    /// <summary>
    /// The program's settings, kept as XML in settings.xml in the app's local data folder.
    /// </summary>
    public class Settings : ISettings
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Settings));

        private static readonly object LockObject = new object();

        private const string FileName = "settings.xml";

        public string LibraryPath { get; set; }

        public string CachePath { get; set; }

        public bool ShowFavouriteOnStartup { get; set; }

        private static string Folder => ApplicationPathHelper.GetApplicationLocalAppDataPath(AbstractApplication.AppInformation);

        /// <summary>
        /// Reads the settings file; while there is none, the folders default to Library and Cache
        /// under the app's folder.
        /// </summary>
        public static Settings Load()
        {
            var folder = Folder;
            var path = Path.Combine(folder, FileName);
            if (!File.Exists(path))
            {
                return new Settings { LibraryPath = Path.Combine(folder, "Library"), CachePath = Path.Combine(folder, "Cache") };
            }

            using (var stream = File.OpenRead(path))
            {
                return (Settings)Serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes the settings file. The page saves from the UI thread and from its validation, so
        /// one save runs at a time.
        /// </summary>
        public void Save()
        {
            lock (LockObject)
            {
                using (var stream = File.Create(Path.Combine(Folder, FileName)))
                {
                    Serializer.Serialize(stream, this);
                }
            }
        }
    }
}
