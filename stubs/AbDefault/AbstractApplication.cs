// Stands in for the maker's AbDefault framework: only the members that the project calls.
using System.Windows;
using AbCommons.Models;
using AbLanguage;
using AbLog.Commons.Interfaces;

namespace AbDefault
{
    /// <summary>
    /// The WPF application that a program derives from; its start sets the shared services.
    /// </summary>
    public abstract class AbstractApplication : Application
    {
        public static AppInformation AppInformation { get; set; }

        public static IAbLog Log { get; set; }

        public static Language Language { get; set; }
    }
}
