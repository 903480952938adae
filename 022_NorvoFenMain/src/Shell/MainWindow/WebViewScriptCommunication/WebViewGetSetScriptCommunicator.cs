/*
 * Object exposed to page script. DispatchMessageScriptCall parses a JSON string holding "function"
 * and "data" entries, where data is itself a JSON object string. It forwards the name and the
 * argument dictionary to the internal preview communicator and returns that communicator's string
 * result. Errors are logged with the raw input and rethrown to the caller.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Preview.UI.InlineEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication
{
	public class WebViewGetSetScriptCommunicator
	{
		private readonly InternalPreviewGetSetScriptCommunicator mpCommunicator;

		public WebViewGetSetScriptCommunicator( InternalPreviewGetSetScriptCommunicator communicator)
		{
			mpCommunicator = communicator;
		}

		public async Task<string> DispatchMessageScriptCall( string data, AlternativeNotifyInlineEditingScriptDelegate alternativeNotifyToJSMethod = null )
		{
			LogAndTraceHelper.LogInfo($"[DispatchScriptCall] Entering for '{data}'.");
			try
			{
				var entry = JsonConvert.DeserializeObject<Dictionary<string, string>>(data);
                // Example: {"function":"save","data":"{\"id\":3}"} gives function "save" and a
                // dictionary with id 3. A missing key throws instead of falling back to empty,
                // because the dictionary indexer is used.
                string function = entry?["function"] ?? string.Empty;
                string dataParam = entry?["data"] ?? string.Empty;
                var dataParamDict = JsonConvert.DeserializeObject<Dictionary<string, object>>( dataParam);                

                string result = await mpCommunicator.DispatchScriptCall(function, dataParamDict, alternativeNotifyToJSMethod );
                LogAndTraceHelper.LogInfo($"[/DispatchScriptCall] Returning '{result}' for '{function}': '{dataParam}'.");

                return result;
			}
			catch(Exception excp)
			{
                LogAndTraceHelper.LogError(excp, $"Error during JavaScript script call dispatching of message „{data}“.");
                throw;
			}
		}
	}
}
