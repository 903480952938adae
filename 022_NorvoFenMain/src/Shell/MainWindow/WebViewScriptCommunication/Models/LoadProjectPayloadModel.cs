/*
 * Names the project file or folder to load and a callback to run on success.
 */
using ZetaShortPaths;

namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
    public sealed class LoadProjectPayloadModel
	{
        public ZspFileOrDirectoryInfo FileOrFolderPath { get; set; }

        public Action OnSuccess { get; set; }
	}
}
