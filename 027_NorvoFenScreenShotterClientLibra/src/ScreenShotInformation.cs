using System.Diagnostics;
using Newtonsoft.Json;

namespace NorvoFen.ScreenShotter.ClientLibrary;

/// <summary>
/// Serialized into the parameters file that the capture process reads, so renaming members changes
/// that file format.
/// </summary>
public sealed class ScreenShotInformation
	{
	#region internal properties

	/// <summary>
	/// Gets or sets the URL of the website to take the screen shot of.
	/// </summary>
	public string Url { get; set; }

	/// <summary>
	/// Added to the wait limit; any value above zero doubles the base wait.
	/// </summary>
	public int SleepSeconds { get; set; } = 3;

	public int Width { get; set; }

	public int Height { get; set; }

	/// <summary>
	/// Folder expected to contain "zpss.exe"; null is treated as the current folder.
	/// </summary>
	public string ExecutableFolderPath { get; set; }

	/// <summary>
	/// Gets or sets the path to the WebView2 runtime.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The runtime must have the same bit-ness as the executable that uses it, i.e. x86, x64 or arm64.
	/// </para>
	/// <para>
	/// The typical name is "WebView2Loader.dll". Best specify the path as a short path.
	/// </para>
	/// </remarks>
	public string WebView2RuntimePath { get; set; }

	/// <summary>
	/// Gets or sets the log folder location.
	/// </summary>
	/// <remarks>
	/// This will be deprecated once there is logging.
	/// </remarks>
	public string LogFolderLocation { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether to keep temporary serialized files.
	/// These are the temporary JSON parameters file and the one for error log messages.
	/// Useful if you're trying to find out why screenshot-taking is failing or took a long time.
	/// </summary>
	/// <remarks>
	/// This will be deprecated once there is logging.
	/// </remarks>
	public bool KeepTemporarySerializedFiles { get; set; }

	/// <summary>
	/// Gets or sets the maximum wait in milliseconds for the external process
	/// to finish once the .NET started it.
	/// Default is 10000, so 10 seconds max.
	/// </summary>
	/// <remarks>
	/// If the external process does not finish in time, it is killed. The actual wait also
	/// takes the property <see cref="SleepSeconds"/> into account.
	/// </remarks>
	public int ExternalProcessMaxWaitMilliseconds { get; set; } = 10000;

	/// <summary>
	/// Gets or sets a value indicating whether the vertical scrollbar
	/// should be hidden. Default is true.
	/// </summary>
	public bool WantHideVerticalScrollbar { get; set; } = true;

	/// <summary>
	/// Left out of the JSON handed to the capture process; only used to time the log entries.
	/// </summary>
	[JsonIgnore]
	public Stopwatch Stopwatch { get; set; }
	#endregion internal properties
	}
