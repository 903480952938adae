namespace NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;

/// <summary>The question whether newer layouts are there: the layouts the client has, in which versions.</summary>
public sealed class OnlineLayoutLibraryIsUpdatePresentInformation
{
    public SafeApplicationEnvironmentInformation? EnvironmentInfo { get; set; }

    public OnlineLayoutLibrarySingleLayoutInfo[]? LayoutInfos { get; set; }
}
