namespace NorvoFen.ScreenShotter.ClientLibrary.Internals;

/// <summary>
/// Contains additional screen shot information that is passed along by serialized JSON
/// to the external screenshot process.
/// </summary>
internal sealed class InternalScreenShotInformation
	{
	/// <summary>
	/// Gets or sets the screen shot information.
	/// </summary>
	public ScreenShotInformation Information { get; set; }

	/// <summary>
	/// Where the capture process must write the PNG; the caller reads it from there.
	/// </summary>
	public string TempImageFilePath { get; set; }

	/// <summary>
	/// Where the capture process writes error text, which is read back when the exit code is
	/// non-zero.
	/// </summary>
	public string TempErrorLogFilePath { get; set; }
	}
