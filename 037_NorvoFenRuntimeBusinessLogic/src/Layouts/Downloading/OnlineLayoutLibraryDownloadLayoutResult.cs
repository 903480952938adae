namespace NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;

/// <summary>The online layout library's answer.</summary>
public sealed class OnlineLayoutLibraryDownloadLayoutResult
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public OnlineLayoutLibrarySingleLayoutResult[]? LayoutResults { get; set; }
}

/// <summary>The answer for one layout: the zipped newer layout, or that the client's one is up to date.</summary>
public sealed class OnlineLayoutLibrarySingleLayoutResult
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public byte[]? ContentBytes { get; set; }

    /// <summary>The folder (below the global layouts folder) the zip is unpacked into.</summary>
    public string? ContentFolderName { get; set; }

    public string? DirectDownloadFromUrl { get; set; }

    public string? IsVersionNumber { get; set; }

    public string? LayoutID { get; set; }

    public bool NotAllowedToSelectLayout { get; set; }

    public bool YourVersionIsUpToDate { get; set; }
}
