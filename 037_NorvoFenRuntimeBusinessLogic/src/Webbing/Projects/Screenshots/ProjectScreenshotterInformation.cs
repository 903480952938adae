using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;

/// <summary>What <see cref="ProjectScreenshotter"/> takes a picture of, and with which screenshot program.</summary>
public sealed class ProjectScreenshotterInformation
{
    public WebProject Project { get; set; } = null!;

    /// <summary>The context of the preview build that runs first when <see cref="AllowBuild"/> is set.</summary>
    public RenderEngineContext RenderingContext { get; set; } = null!;

    /// <summary>The host's own image generation, if any; the picture itself is taken by the screenshot program.</summary>
    public IImageGenerationImplementation? ImageGenerationImplementation { get; set; }

    public LoggingInfos? LoggingInfos { get; set; }

    /// <summary>The folder of the screenshot program (zpss.exe).</summary>
    public DirectoryInfo? ScreenshotEngineExeFolderPath { get; set; }

    public string? WebView2RuntimeFolderPath { get; set; }

    public int LayoutImageWidth { get; set; }

    public int LayoutImageHeight { get; set; }

    public float DpiScaleFactor { get; set; } = 1.0f;

    /// <summary>Builds the preview before the picture is taken.</summary>
    public bool AllowBuild { get; set; }

    /// <summary>A failure is logged and gives null instead of being thrown.</summary>
    public bool IgnoreErrors { get; set; }

    /// <summary>Takes a new picture even when the one there is newer than the project's preview.</summary>
    public bool ForceGeneration { get; set; }
}
