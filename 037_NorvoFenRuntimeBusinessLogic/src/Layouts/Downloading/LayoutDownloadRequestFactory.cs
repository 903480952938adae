using NorvoFen.RuntimeBusinessLogic.Layouts.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;

/// <summary>Builds the request that asks the online layout library for a newer version of one layout.</summary>
public static class LayoutDownloadRequestFactory
{
    /// <summary>
    /// The layout by its ID (layout.json "id", else its folder name) and version; an incomplete
    /// layout (e.g. only its folder) asks for the newest version whatever it has.
    /// </summary>
    public static OnlineLayoutLibraryDownloadLayoutInformation Create(Layout layout, SafeApplicationEnvironmentInformation? environmentInfo)
    {
        if (layout == null) throw new ArgumentNullException(nameof(layout));

        var incomplete = layout.IsLayoutIncomplete();
        var configuration = Layout.IsLayoutFolder(layout.BaseFolderPath) ? layout.Configuration : null;
        return new OnlineLayoutLibraryDownloadLayoutInformation
        {
            EnvironmentInfo = environmentInfo,
            DownloadOnlyRequestedLayouts = true,
            LayoutInfos = new[]
            {
                new OnlineLayoutLibrarySingleLayoutInfo
                {
                    LayoutID = string.IsNullOrWhiteSpace(configuration?.ID) ? layout.FolderNameIntelligent : configuration!.ID,
                    LayoutFolderName = layout.FolderNameIntelligent,
                    HaveLayoutVersionNumber = incomplete ? "0.0" : configuration!.Version.ToString(),
                    IsIncomplete = incomplete,
                },
            },
        };
    }
}
