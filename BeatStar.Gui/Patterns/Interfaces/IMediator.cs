namespace BeatStar.Gui.Patterns.Interfaces
{
    /// <summary>
    /// Passes messages between view models.
    /// </summary>
    public interface IMediator
    {
    }
}
