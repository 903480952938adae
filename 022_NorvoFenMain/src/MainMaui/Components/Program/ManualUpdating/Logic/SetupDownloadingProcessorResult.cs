/*
 * Holds the exception behind a website fallback, or null when the setup started.
 */
namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;

internal sealed class SetupDownloadingProcessorResult
{
    public Exception? Exception { get; set; }
}
