/*
 * Exposes one COM-visible method to page script. It forwards a function name and a key to the
 * preview communicator and returns the communicator's string result. Each call is traced on entry
 * and on return. A failure is traced, logged with the function and parameters, and then rethrown,
 * so the error still reaches the script side.
 */
using System.Runtime.InteropServices;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication;
using Zeta.VoyagerLibrary.Core.Logging;
using System;
using System.Diagnostics;
using NorvoFen.Main.Main.MainWindow.Core;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.JavaScriptCommunication;

/// <summary>
/// Used to create a boundobject to call refresh etc from within the
/// browser embedded web content.
/// </summary> 
[ClassInterface(ClassInterfaceType.AutoDual)]
[ComVisible(true)]
public class JavaScriptToCSharpCallerAsyncBoundObject
{
    private readonly PreviewGetSetScriptCommunicator _communicator;

    internal JavaScriptToCSharpCallerAsyncBoundObject(PreviewGetSetScriptCommunicator communicator)
    {
        _communicator = communicator;
    }

    /// <summary>
    /// DispId 1000 pins the dispatch id of this member in the auto-dual COM interface that page
    /// script calls through.
    /// </summary>
    [ComVisible(true)]
    [DispId(1000)]
    public string DispatchScriptCall(string function, string key)
    {
        Trace.TraceInformation($"[DispatchScriptCall] Entering for '{function}': '{key}'.");
        try
        {
            var result = _communicator.DispatchScriptCall(function, key);
            Trace.TraceInformation($"[/DispatchScriptCall] Returning '{result}' for '{function}': '{key}'.");
            return result;
        }
        catch (Exception ex)
        {
            Trace.TraceInformation($"[/DispatchScriptCall] Error '{ex.Message}' for '{function}': '{key}'.");
            LogCentral.SafeLogError(ex,
                $"Error during JavaScript script call dispatching of function „{function}“, parameters „{key}“.");
            // A bare throw rethrows the same exception with its original stack trace after
            // logging.
            throw;
        }
    }
}
