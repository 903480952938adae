using System.Diagnostics;
using System.Drawing;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;

/// <summary>Which page to take a picture of, in which window size, and where the screenshot program lies.</summary>
public sealed class WebPageImageGenerationInformation
{
    public int PageIDToPrint { get; set; }

    /// <summary>The preview (else the built website) is shown.</summary>
    public bool UsePreview { get; set; }

    /// <summary>The page is built first.</summary>
    public bool AllowBuild { get; set; }

    public Size BrowserWindowSize { get; set; } = new(1280, 1024);

    /// <summary>How long the page may settle before the picture is taken.</summary>
    public int SleepSeconds { get; set; } = 3;

    public bool WantHideVerticalScrollbar { get; set; } = true;

    /// <summary>The folder of zpss.exe.</summary>
    public DirectoryInfo? ScreenshotEngineExeFolderPath { get; set; }

    public string? WebView2RuntimeFolderPath { get; set; }

    public Cancelable? Cancelable { get; set; }

    public Stopwatch? Stopwatch { get; set; }
}
