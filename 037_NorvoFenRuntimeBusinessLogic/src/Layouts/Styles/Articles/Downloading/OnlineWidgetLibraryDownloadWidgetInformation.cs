namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

/// <summary>A request to the online widget library: the widgets the client has, in which versions.</summary>
public sealed class OnlineWidgetLibraryDownloadWidgetInformation
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public string? ApiKey { get; set; }

    public SafeApplicationEnvironmentInformation? EnvironmentInfo { get; set; }

    public OnlineWidgetLibrarySingleWidgetInfo[]? WidgetInfos { get; set; }
}

/// <summary>One widget the client has.</summary>
public sealed class OnlineWidgetLibrarySingleWidgetInfo
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public string? HaveWidgetVersionNumber { get; set; }

    public bool IsIncomplete { get; set; }

    public string? WidgetFolderName { get; set; }

    public string? WidgetID { get; set; }
}

/// <summary>The online widget library's answer.</summary>
public sealed class OnlineWidgetLibraryDownloadWidgetResult
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public OnlineWidgetLibrarySingleWidgetResult[]? WidgetResults { get; set; }
}

/// <summary>The answer for one widget: the zipped newer widget, or that the client's one is up to date.</summary>
public sealed class OnlineWidgetLibrarySingleWidgetResult
{
    public InfoValue[]? AdditionalInfos { get; set; }

    public byte[]? ContentBytes { get; set; }

    public string? ContentFolderName { get; set; }

    public string? DirectDownloadFromUrl { get; set; }

    public string? IsVersionNumber { get; set; }

    public string? WidgetID { get; set; }

    public bool NotAllowedToSelectWidget { get; set; }

    public bool YourVersionIsUpToDate { get; set; }
}
