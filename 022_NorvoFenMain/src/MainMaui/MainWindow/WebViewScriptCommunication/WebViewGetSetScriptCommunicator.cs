/*
 * Exposes a script-callable COM object whose single method receives a JSON string with "function"
 * and "data" entries. The "data" value is itself JSON, so it is parsed a second time before both
 * parts go to the internal communicator. The communicator's string result is returned to the
 * script. Any failure is logged with the raw message and rethrown.
 */
using System.Runtime.InteropServices;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing;

namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication;

using Newtonsoft.Json;

/// <summary>
/// WebView2 host objects passed to AddHostObjectToScript must be COM-visible, and AutoDual exposes
/// the public methods to script.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
[ComVisible(true)]
public class WebViewGetSetScriptCommunicator
{
    private readonly MauiInternalPreviewGetSetScriptCommunicator _communicationClass;

    public WebViewGetSetScriptCommunicator(MauiInternalPreviewGetSetScriptCommunicator communicator)
    {
        _communicationClass = communicator;
    }

    // -----

    public async Task<string> DispatchMessageScriptCall(string data)
    {
        LogAndTraceHelper.LogInfo("[DispatchScriptCall] Entering for '" + data + "'.");

        try
        {
            var messageObj = JsonConvert.DeserializeObject<Dictionary<string, string>>(data);

            // A missing key makes the dictionary indexer throw, which the catch logs and rethrows;
            // the fallback only covers a null value or a null parse result.
            var function = messageObj?["function"] ?? string.Empty;
            var dataKey = messageObj?["data"] ?? string.Empty;

            // The data entry is double-encoded, for example {"function":"f","data":"{\"id\":1}"}
            // gives dataObj with id set to 1.
            var dataObj = JsonConvert.DeserializeObject<Dictionary<string, object>>(dataKey);

            string result = await _communicationClass.DispatchScriptCall(function, dataObj);

            LogAndTraceHelper.LogInfo("[/DispatchScriptCall] Returning '" + result + "' for '" +
                function + "': '" + dataKey + "'.");

            return result;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Error during JavaScript script call dispatching of " +
                "message „" + data + "“.");
            // A bare throw keeps the original stack trace, so the script side sees the failure.
            throw;
        }
    }
}
