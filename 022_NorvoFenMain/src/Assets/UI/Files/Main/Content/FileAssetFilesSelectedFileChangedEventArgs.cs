using System;

namespace NorvoFen.Main.Assets.UI.Files.Main.Content;

/// <summary>
/// tritt ein, wenn die selektierte Datei geändert wird.
/// </summary>
public sealed class FileAssetFilesSelectedFileChangedEventArgs : EventArgs
{
	/// <summary>
	/// Id of the file that is now selected in the file list.
	/// </summary>
	public required int FileAssetId { get; init; }
}
