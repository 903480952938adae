using System.Diagnostics;
using System.IO;

namespace NorvoFen.Main;

/// <summary>Shows a file to the user in the Windows Explorer.</summary>
internal static class ShellExecuteHelper
{
	/// <summary>Opens the Explorer on the file's folder with the file selected; for a missing file the folder alone.</summary>
	public static void OpenExplorerAndSelectFile(string? filePath)
	{
		if (string.IsNullOrEmpty(filePath))
			return;

		OpenExplorerAndSelectFile(new FileInfo(filePath));
	}

	public static void OpenExplorerAndSelectFile(FileInfo? filePath)
	{
		if (filePath == null)
			return;

		var startInfo = filePath.Exists
			? new ProcessStartInfo("explorer.exe", $"/select,\"{filePath.FullName}\"")
			: new ProcessStartInfo("explorer.exe", $"\"{filePath.DirectoryName}\"");
		startInfo.UseShellExecute = true;
		using (Process.Start(startInfo))
		{
		}
	}
}
