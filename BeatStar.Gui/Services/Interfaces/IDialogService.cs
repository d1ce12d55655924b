namespace BeatStar.Gui.Services.Interfaces
{
    public interface IDialogService
    {
        /// <summary>
        /// Returns the chosen folder, or null when the dialog is cancelled.
        /// </summary>
        string ShowOpenFolderDialog();
    }
}
