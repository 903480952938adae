using System;
using System.Runtime.InteropServices;
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowserScriptCommunication;

/// <summary>
/// Exposed to page scripts through COM, so the class and its public methods must stay COM visible.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public sealed class JavaScriptToCSharpCallerAsyncBoundObject
{
    private readonly LayoutEditorGetSetScriptCommunicator _communicator;

    internal JavaScriptToCSharpCallerAsyncBoundObject(LayoutEditorGetSetScriptCommunicator communicator)
    {
        _communicator = communicator;
    }

    /// <summary>
    ///     #implementation helper <br />
    ///     Here, we have the GET and SET commands implemented, which JavaScript may send and
    ///     which will then be dispatched in C# code.
    /// </summary>
    public string DispatchScriptCall(string function, string key)
    {
        // Failures are logged with function name and argument, then rethrown so the calling script
        // still gets the error.
        try
        {
            return _communicator.DispatchScriptCall(function, key);
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, $"Error during JavaScript script call dispatching of function „{function}“, parameters „{key}“.");
            throw;
        }
    }
}

internal static class JavaScriptToCSharpCallerAsyncBoundObjectRegistration
{
    public static void Register(WebView2 browser, LayoutEditorGetSetScriptCommunicator communicator)
    {
        // Page scripts reach this object under the name "norvoFenCallerAsync"; renaming it breaks
        // the preview scripts.
        browser.CoreWebView2.AddHostObjectToScript("norvoFenCallerAsync", new JavaScriptToCSharpCallerAsyncBoundObject(communicator));
    }
}
