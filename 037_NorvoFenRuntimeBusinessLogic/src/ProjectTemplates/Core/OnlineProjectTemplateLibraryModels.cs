namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

// The question to the backend's project template library and its answer, as the programs' download
// controllers map them onto 039's ProjectTemplatesRestApiManager models.

public sealed class OnlineProjectTemplateLibraryDownloadProjectTemplateInformation
{
    public InfoValue[]? AdditionalInfos { get; set; }
    public string? ApiKey { get; set; }
    public SafeApplicationEnvironmentInformation? EnvironmentInfo { get; set; }
    public OnlineProjectTemplateLibrarySingleProjectTemplateInfo[]? ProjectTemplateInfos { get; set; }
    public bool DontAddNewElements { get; set; }
    public bool DownloadNewElementsMinimalOnly { get; set; }
    public bool OnlyCheckForExistNoDownload { get; set; }
    public bool WantSingleElementOnly { get; set; }
}

public sealed class OnlineProjectTemplateLibrarySingleProjectTemplateInfo
{
    public InfoValue[]? AdditionalInfos { get; set; }
    public string? HaveProjectTemplateVersionNumber { get; set; }
    public bool IsIncomplete { get; set; }
    public string? ProjectTemplateFolderName { get; set; }
    public string? ProjectTemplateID { get; set; }
    public bool UseOnlyWhileCheckingForNewProjectTemplates { get; set; }
}

public sealed class OnlineProjectTemplateLibraryDownloadProjectTemplateResult
{
    public InfoValue[]? AdditionalInfos { get; set; }
    public OnlineProjectTemplateLibrarySingleProjectTemplateResult[]? ProjectTemplateResults { get; set; }
}

public sealed class OnlineProjectTemplateLibrarySingleProjectTemplateResult
{
    public InfoValue[]? AdditionalInfos { get; set; }
    public byte[]? ContentBytes { get; set; }
    /// <summary>The folder below GlobalProjectTemplatesFolder that the content (a ZIP) is unpacked into.</summary>
    public string? ContentFolderName { get; set; }
    public string? DirectDownloadFromUrl { get; set; }
    public string? IsVersionNumber { get; set; }
    public bool NotAllowedToSelectProjectTemplate { get; set; }
    public string? ProjectTemplateID { get; set; }
    public bool YourVersionIsUpToDate { get; set; }
}

/// <summary>A key/value pair of a template request or answer.</summary>
public sealed class InfoValue
{
    public string? Key { get; set; }
    public string? Value { get; set; }
}

/// <summary>What the template library is told of the running program.</summary>
public sealed class SafeApplicationEnvironmentInformation
{
    public int CurrentCultureLCID { get; set; }
    public int CurrentUICultureLCID { get; set; }
    public bool Is64BitOperatingSystem { get; set; }
    public bool Is64BitProcess { get; set; }
    public string? LicenseKey { get; set; }
    public string? LicenseName { get; set; }
    public string? NetVersion { get; set; }
    public string? OS { get; set; }
    public string? PCID { get; set; }
    public string? UsedUILanguage3 { get; set; }
    public DateTime VersionDate { get; set; }
    public string? VersionNo { get; set; }
}
