// Stands in for the maker's AbDefault framework: only the members that the project calls.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AbCommons.Models;
using AbLanguage;
using AbLog.Commons.Interfaces;

namespace AbDefault.ViewModel.ViewModels.Settings
{
    /// <summary>
    /// Settings that a settings page can save.
    /// </summary>
    public interface ISettings
    {
        void Save();
    }

    /// <summary>
    /// Base of a settings page: raises PropertyChanged.
    /// </summary>
    public abstract class SettingsViewModelBase : INotifyPropertyChanged
    {
        protected SettingsViewModelBase(AppInformation appInformation, ISettings settings, IAbLog log, Language language, string userEmail)
        {
            // The page reads the services through AbstractApplication; the base keeps none.
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void InvokePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
