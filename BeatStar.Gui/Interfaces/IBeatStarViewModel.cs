namespace BeatStar.Gui.Interfaces
{
    /// <summary>
    /// Marks the program's view models.
    /// </summary>
    public interface IBeatStarViewModel
    {
    }
}
