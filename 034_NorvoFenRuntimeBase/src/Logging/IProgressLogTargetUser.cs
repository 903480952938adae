namespace NorvoFen.RuntimeBase.Logging
{
    /// <summary>
    /// The one that currently shows the progress a progress log target reports (a progress window
    /// of the main program); programs without such a display leave it unset.
    /// </summary>
    public interface IProgressLogTargetUser
    {
        /// <summary>
        /// The display stays open when the work has ended (so that the user reads the log), and the
        /// end is reported as finished.
        /// </summary>
        bool KeepOutputWindowOpenAtEnd { get; }
    }
}
