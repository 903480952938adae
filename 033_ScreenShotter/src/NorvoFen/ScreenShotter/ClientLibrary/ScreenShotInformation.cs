/*
 * Holds the settings for one page capture: target URL, viewport size, delay, timeout, scrollbar
 * hiding, and paths for the WebView2 runtime and logs. Newtonsoft.Json serializes it but skips the
 * stopwatch.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace NorvoFen.ScreenShotter.ClientLibrary;

public sealed class ScreenShotInformation
{
    public string Url { get; set; }

    public int Width { get; set; }

    public int Height { get; set; }

    public int SleepSeconds { get; set; } = 3;

    public int ExternalProcessMaxWaitMilliseconds { get; set; } = 10000;

    public bool WantHideVerticalScrollbar { get; set; } = true;

    public string ExecutableFolderPath { get; set; }

    public string WebView2RuntimePath { get; set; }

    public string LogFolderLocation { get; set; }

    public bool KeepTemporarySerializedFiles { get; set; }

    [JsonIgnore]
    public Stopwatch Stopwatch { get; set; }
}
