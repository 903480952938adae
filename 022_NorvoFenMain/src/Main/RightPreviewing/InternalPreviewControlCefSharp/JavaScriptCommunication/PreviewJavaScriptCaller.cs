using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.MainWindow.Core;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;

/// <summary>
/// Separated from JavaScriptToCSharpCallerSyncBoundObject, because we generate call some method there on application start. This can be really late, while the startup WebBrowserControl is really early.
/// </summary>
public static class PreviewJavaScriptCaller
{
    /// <summary>
    /// Every step is null-conditional. When the main window or the preview control does not exist
    /// yet, the call is silently dropped.
    /// </summary>
    public static void CallAMethod(string methodName, string jsonParameter)
    {
        // Do not use MessageBox, because this is invoked from background threads!
        var mw = MainHost.Instance?.ApplicationContext?.MainForm as System.Windows.Forms.Form as MainForm;
        var ctrl = mw?.AreaTabControl?.PreviewControl;
        ctrl?.SafeInvokeScript(methodName, jsonParameter);
    }

    /// <summary>
    /// Follows the same null-tolerant lookup as CallAMethod, but forwards to the inline-editing
    /// notification instead.
    /// </summary>
    public static void NotifyInlineEditingScript(string methodName, string jsonParameter)
    {
        // Do not use MessageBox, because this is invoked from background threads!
        var mw = MainHost.Instance?.ApplicationContext?.MainForm as System.Windows.Forms.Form as MainForm;
        var ctrl = mw?.AreaTabControl?.PreviewControl;
        ctrl?.NotifyInlineEditingScript(methodName, jsonParameter);
    }
}
