using System.Windows.Forms;
using BeatStar.Gui.Services.Interfaces;

namespace BeatStar.Gui.Services
{
    /// <summary>
    /// Asks for a folder with the folder browser dialog.
    /// </summary>
    public class DialogService : IDialogService
    {
        public string ShowOpenFolderDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
