namespace NorvoFen.RuntimeBase.Logging
{
    /// <summary>
    /// The one that currently shows the progress a progress log target reports (a progress window
    /// of the main program); programs without such a display leave it unset.
    /// </summary>
    public interface IProgressLogTargetUser
    {
    }
}
