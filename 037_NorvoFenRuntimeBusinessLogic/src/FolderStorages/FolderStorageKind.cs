namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

/// <summary>The global folders whose place a program's host may move elsewhere.</summary>
public enum FolderStorageKind
{
    Projects,
    Backup,
    Log,
    MiscSettings,
    Packaging,
    RootInstallationFolder,
    GlobalLayouts,
    Widgets,
    GlobalProjectTemplates,
    ArticleGroups,
    ScreenshotModule,
    SatelliteFileTransferPackages,
}
