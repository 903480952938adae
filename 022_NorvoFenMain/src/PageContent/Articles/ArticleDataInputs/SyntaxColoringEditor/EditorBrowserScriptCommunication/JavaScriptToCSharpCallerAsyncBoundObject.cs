/*
 * Host object exposed to the page script; each call is passed to the communicator, and any
 * exception is logged with the function name and parameters, then rethrown to the script.
 */
using System;
using System.Runtime.InteropServices;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowserScriptCommunication
{
    /// <summary>
    /// COM visibility with a dual class interface is what WebView2 needs to expose this object's
    /// methods to script.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public sealed class JavaScriptToCSharpCallerAsyncBoundObject
    {
        private readonly SyntaxEditorGetSetScriptCommunicator _communicator;

        internal JavaScriptToCSharpCallerAsyncBoundObject(
            SyntaxEditorGetSetScriptCommunicator communicator
        )
        {
            this._communicator = communicator;
        }

        public string DispatchScriptCall(string function, string key)
        {
            try
            {
                return this._communicator.DispatchScriptCall(function, key);
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogError(ex, $"Error during JavaScript script call dispatching of function „{function}“, parameters „{key}“.");
                throw;
            }
        }
    }
}
