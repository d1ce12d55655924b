/*
 * Sets the shared application services, loads the settings and opens the settings window, passing
 * the first command-line argument, or null when there is none, to its view model as the email.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using AbCommons.Models;
using AbDefault;
using AbLanguage;
using AbLog;
using BeatStar.Gui.Model;
using BeatStar.Gui.Services;
using BeatStar.Gui.ViewModel.ViewModels.ContentViewModels;

namespace BeatStar.Gui
{
    /// <summary>
    /// Starts the program on its settings page: BeatStar.Gui.exe [email].
    /// </summary>
    public partial class App : AbstractApplication
    {
        public static Settings Settings { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppInformation = new AppInformation { AppId = 1, AppName = "BeatStar", Version = 1.0 };
            Log = new ConsoleLog();
            Language = new Language(CultureInfo.CurrentUICulture);
            Settings = Settings.Load();

            new SettingsView { DataContext = new SettingsViewModel(new DialogService(), null, e.Args.FirstOrDefault()) }.Show();
        }
    }
}
