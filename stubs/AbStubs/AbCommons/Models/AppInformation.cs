// Stands in for the maker's AbCommons library: only the members that the project calls.
namespace AbCommons.Models
{
    /// <summary>
    /// Describes the running application to the tracker and the path helper.
    /// </summary>
    public class AppInformation
    {
        public int AppId { get; set; }

        public string AppName { get; set; }

        public double Version { get; set; }

        public string BuildNumber { get; set; }

        public string BuildId { get; set; }

        public string PromoTag { get; set; }

        public AppFeatures Features { get; } = new AppFeatures();
    }

    /// <summary>
    /// The features switched on for this build.
    /// </summary>
    public class AppFeatures
    {
        public bool Advertisements { get; set; }

        public bool Expires { get; set; }

        public bool LiteRegistration { get; set; }

        public bool TipScreen { get; set; }
    }
}
