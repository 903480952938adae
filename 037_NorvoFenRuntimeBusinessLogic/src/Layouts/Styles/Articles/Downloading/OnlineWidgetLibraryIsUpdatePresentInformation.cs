namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

/// <summary>The question whether newer widgets are there: the widgets the client has, in which versions.</summary>
public sealed class OnlineWidgetLibraryIsUpdatePresentInformation
{
    public SafeApplicationEnvironmentInformation? EnvironmentInfo { get; set; }

    public OnlineWidgetLibrarySingleWidgetInfo[]? WidgetInfos { get; set; }
}
