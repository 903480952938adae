namespace NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;

/// <summary>A request to the online layout library: the layouts the client has, in which versions.</summary>
public sealed class OnlineLayoutLibraryDownloadLayoutInformation
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public string? ApiKey { get; set; }

    public SafeApplicationEnvironmentInformation? EnvironmentInfo { get; set; }

    public OnlineLayoutLibrarySingleLayoutInfo[]? LayoutInfos { get; set; }

    /// <summary>Only the layouts named are answered (no new ones are added).</summary>
    public bool DownloadOnlyRequestedLayouts { get; set; }
}

/// <summary>One layout the client has.</summary>
public sealed class OnlineLayoutLibrarySingleLayoutInfo
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public string? HaveLayoutVersionNumber { get; set; }

    /// <summary>The client's copy is incomplete: the newest version is sent whatever the client has.</summary>
    public bool IsIncomplete { get; set; }

    public string? LayoutFolderName { get; set; }

    public string? LayoutID { get; set; }

    public bool UseOnlyWhileCheckingForNewLayouts { get; set; }
}
