/*
 * Holds the outcome of a remote support tool download, namely any exception.
 */
namespace NorvoFen.Main.MainMaui.Components.Program.RemoteSupport.Logic;

internal sealed class RemoteSupporDownloadingProcessorResult
{
	public System.Exception? Exception { get; set; }
}
