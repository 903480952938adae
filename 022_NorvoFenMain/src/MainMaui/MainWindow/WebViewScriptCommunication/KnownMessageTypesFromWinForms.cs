/*
 * Message type strings for messages coming from the WinForms side, grouped into notify-bar and
 * toast messages, commands, and preview messages; every value equals its constant's name.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication;

public static class KnownMessageTypesFromWinForms
{
    /// <summary>
    /// The notify-bar names match the three INotifyBarService operations: show, hide and change
    /// text.
    /// </summary>
    public const string ShowNotifyBar = "ShowNotifyBar";
    public const string ShowToast = "ShowToast";
    public const string HideNotifyBar = "HideNotifyBar";
    public const string ChangeNotifyBarText = "ChangeNotifyBarText";

    // commands
    public const string LoadProject = "LoadProject";
    public const string CloseProject = "CloseProject";
    public const string MainFormClosing = "MainFormClosing";
    public const string PageTreeRefreshNodeData = "PageTreeRefreshNodeData";
    public const string GotoInPagesTree = "GotoInPagesTree";

    // preview
    public const string PreviewShowFile = "PreviewShowFile";
    /// <summary>
    /// These are const fields, so their values are compiled into every assembly that references
    /// them; after changing one, rebuild all of those assemblies.
    /// </summary>
    public const string PreviewShowRenderingError = "PreviewShowRenderingError";
    public const string PreviewCheckDoUpdatePreview = "PreviewCheckDoUpdatePreview";
    public const string PreviewCheckSyncPageTree = "PreviewCheckSyncPageTree";
    public const string PreviewJsPostMessageToInnerIFrame = "PreviewJsPostMessageToInnerIFrame";
}
