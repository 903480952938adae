/*
 * Holds the temporary image path, or null if a timeout left none.
 */
namespace NorvoFen.ScreenShotter.ClientLibrary;

public sealed class ScreenShotResult
	{
	public string TemporaryImageFilePath { get; set; }
	}
