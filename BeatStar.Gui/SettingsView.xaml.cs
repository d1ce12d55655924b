namespace BeatStar.Gui
{
    /// <summary>
    /// The settings page's window.
    /// </summary>
    public partial class SettingsView
    {
        public SettingsView()
        {
            InitializeComponent();
        }
    }
}
