namespace NorvoFen.ExtendedControls.Core.General
{
    /// <summary>
    /// A control whose change events can be held back while code sets its values; see
    /// <see cref="EventPauser"/>.
    /// </summary>
    public interface IEventPausable
    {
        bool EventsPaused { get; set; }
    }
}
