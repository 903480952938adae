using NorvoFen.RuntimeBase.App;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;

/// <summary>Whether and how a picture of a project's website is wanted (size, scaling, browser runtime, logging).</summary>
public sealed class WantScreenshotOptions
{
    public bool Want { get; set; }

    public float DpiScaleFactor { get; set; } = 1.0f;

    public string? WebView2RuntimeFolderPath { get; set; }

    public int LayoutImageWidth { get; set; }

    public int LayoutImageHeight { get; set; }

    public LoggingInfos? LoggingInfos { get; set; }
}
