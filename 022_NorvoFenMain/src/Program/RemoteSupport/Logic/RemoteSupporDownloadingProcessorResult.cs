/*
 * Holds the exception, if any, from a remote support tool download run.
 */
namespace NorvoFen.Main.Program.RemoteSupport.Logic;

internal sealed class RemoteSupporDownloadingProcessorResult
{
    public Exception? Exception { get; set; }
}
