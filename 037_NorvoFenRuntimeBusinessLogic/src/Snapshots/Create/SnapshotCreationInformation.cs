using System.Drawing;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Create;

/// <summary>What <see cref="SnapshotCreationController.CreateSnapshot"/> needs: the description and the host's environments for the saved state and the preview picture.</summary>
public sealed class SnapshotCreationInformation
{
    public string? Description { get; set; }

    public Cancelable? Cancelable { get; set; }

    public IGlobalFolderEnvironment? GlobalFolderEnvironment { get; set; }

    public ICachingEnvironment? CachingEnvironment { get; set; }

    public IBackupEnvironment? BackupEnvironment { get; set; }

    public LayoutAndVariantLocatorBase? LayoutAndVariantLocator { get; set; }

    /// <summary>Builds the first page for the preview picture; null: no picture is taken.</summary>
    public RenderEngineContext? RenderingContext { get; set; }

    public IImageGenerationImplementation? ImageGenerationImplementation { get; set; }

    public LoggingInfos? LoggingInfos { get; set; }

    /// <summary>Saved as the preview picture when none could be taken.</summary>
    public Image? NoScreenshotAvailableImage { get; set; }

    /// <summary>A failed preview picture does not fail the snapshot.</summary>
    public bool IgnoreScreenshotCreationErrors { get; set; }

    public float DpiScaleFactor { get; set; } = 1f;

    public string? WebView2RuntimeFolderPath { get; set; }

    public DirectoryInfo? ScreenshotEngineExeFolderPath { get; set; }

    public IPhpCheckEnvironment? PhpCheckEnvironment { get; set; }
}
