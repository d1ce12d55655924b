// Stands in for the maker's AbLanguage library: only the members that the project calls.
using System.Globalization;

namespace AbLanguage
{
    public class Language
    {
        public Language(CultureInfo cultureInfo)
        {
            SelectedLanguage = new LanguageItem { CultureInfo = cultureInfo };
        }

        public LanguageItem SelectedLanguage { get; }
    }

    public class LanguageItem
    {
        public CultureInfo CultureInfo { get; set; }
    }
}
