/*
 * Exposes the communicator to page script as a COM-visible host object, as WebView2's
 * AddHostObjectToScript requires. Calls from the page are passed on unchanged. Any exception is
 * logged with the function name and parameters and then rethrown to the script. Unknown function
 * names surface as UnhandledHostApiCallException.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.Web.WebView2.WinForms;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowserScriptCommunication;

/// <summary>
/// AutoDual together with ComVisible gives the object an IDispatch interface, so script can call
/// DispatchScriptCall by name.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
[ComVisible(true)]
public sealed class JavaScriptToCSharpCallerAsyncBoundObject
{
    #region Fields

    private readonly HtmlEditorGetSetScriptCommunicator _communicator;

    #endregion Fields

    #region Constructors

    internal JavaScriptToCSharpCallerAsyncBoundObject(
        HtmlEditorGetSetScriptCommunicator communicator)
    {
        _communicator = communicator;
    }

    #endregion Constructors

    #region Methods

    public string DispatchScriptCall(
        string function,
        string key)
    {
        try
        {
            return _communicator.DispatchScriptCall(function, key);
        }
        catch (Exception e)
        {
            LogAndTraceHelper.LogError(e, $"Error during JavaScript script call dispatching of function „{function}“, parameters „{key}“.");
            // The rethrow keeps the original exception, so the failure still reaches the caller
            // after it is logged.
            throw;
        }
    }

    #endregion Methods
}

internal static class JavaScriptToCSharpCallerAsyncBoundObjectRegistration
{
    public static void Register(
        WebView2                       browser,
        HtmlEditorGetSetScriptCommunicator communicator)
    {
        // The page script reaches this object under the name "norvoFenCallerAsync". Renaming it
        // breaks the page's calls.
        browser.CoreWebView2.AddHostObjectToScript("norvoFenCallerAsync", new JavaScriptToCSharpCallerAsyncBoundObject(communicator));
    }
}

[Serializable]
internal sealed class UnhandledHostApiCallException : Exception
{
    private readonly string _key;

    public UnhandledHostApiCallException(string key)
    {
        _key = key;
    }

    #region Overrides of Exception

    public override string ToString()
    {
        // The text comes from the SR_UnhandledHostApiCall resource with the function name filled
        // in. The base message and stack trace are not part of it.
        return string.Format(Resources.SR_UnhandledHostApiCall,
                             _key);
    }

    #endregion Overrides of Exception
}
