using System.Diagnostics;
using System.Drawing;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

/// <summary>What <see cref="WebPageImageGenerationController"/> takes a picture of, and how.</summary>
public sealed class WebPageImageGenerationInformation
{
    public int PageIDToPrint { get; set; }
    public Size BrowserWindowSize { get; set; }
    public int SleepSeconds { get; set; } = 3;
    /// <summary>The page is built first (else its existing output is taken).</summary>
    public bool AllowBuild { get; set; }
    /// <summary>The preview (through the preview web server) instead of the output.</summary>
    public bool UsePreview { get; set; }
    public Cancelable? Cancelable { get; set; }
    public DirectoryInfo? ScreenshotEngineExeFolderPath { get; set; }
    public string? WebView2RuntimeFolderPath { get; set; }
    public bool WantHideVerticalScrollbar { get; set; } = true;
    public Stopwatch? Stopwatch { get; set; }
}
