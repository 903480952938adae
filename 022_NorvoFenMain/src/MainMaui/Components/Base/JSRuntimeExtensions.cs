/*
 * Mirrors console messages from .NET into the browser console through JS interop, and writes a
 * matching entry to the application log at the same severity. A persisted setting, read once,
 * gates every method: when it is off, nothing reaches either the browser or the log.
 * LogToBrowserConsoleLogTyped picks one of the five per-level methods by mode. Each per-level
 * method sends the raw message to the matching console function. For the log copy, it turns
 * printf-style specifiers into .NET composite placeholders with prepareMessage and then applies
 * string.Format.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Tools.HierarchicalJsonPersistance;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.Win32;
using NorvoFen.LicensingV17;
using NorvoFen.Main.CommandRouting;
using DevExpress.XtraEditors.Controls;
using NorvoFen.RuntimeBusinessLogic.Licensing.Checks;
using NorvoFen.RuntimeBusinessLogic.Localization;
using static NorvoFen.CommonInterfaces.LogAndTraceHelper;
using NorvoFen.Main.Html.WebView2;
using Microsoft.AspNetCore.Components.Forms;
using DevExpress.Data.Mask;
using NorvoFen.Main.MainMaui.Components.Display.Editors;
using System.Linq;

namespace NorvoFen.Main.MainMaui.Components.Base;

/// <summary>
/// Some extensions for JS runtime that write to the browser console and also give log entries for these console events.
/// </summary>
public static class JSRuntimeExtensions
{
	#region ==========  Settings  ==========

	/// <summary>
	/// Backed by a Lazy, so the stored setting is read on first access only, and later changes to
	/// it take effect only after the process restarts.
	/// </summary>
	public static bool WantLogToBrowserConsole => wantLogToBrowserConsoleLazy.Value;

	private const bool defaultWantLogToBrowserConsole = false;

	private static readonly Lazy<bool> wantLogToBrowserConsoleLazy = new Lazy<bool>(() =>
	{
		// False is used both as the default when restoring and as the fallback for the boolean
		// conversion, so console mirroring stays off unless the setting is stored as true.
		return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("WebView2.AllowLogToBrowserConsole", defaultWantLogToBrowserConsole), defaultWantLogToBrowserConsole);
	});

	#endregion

	#region ==========  Methods  ==========

	public static async ValueTask LogToBrowserConsoleLogTyped(this IJSRuntime jsRuntime, JsConsoleLogMode logMode, string message, params object[] args)
	{
		// The per-level methods check the same gate again, so calling them directly is gated too.
		if (!WantLogToBrowserConsole)
		{
			return;
		}
		switch (logMode)
		{
			case JsConsoleLogMode.Log:
				await jsRuntime.LogToBrowserConsoleLog(message, args);
				break;
			case JsConsoleLogMode.Info:
				await jsRuntime.LogToBrowserConsoleInfo(message, args);
				break;
			case JsConsoleLogMode.Warn:
				await jsRuntime.LogToBrowserConsoleWarn(message, args);
				break;
			case JsConsoleLogMode.Error:
				await jsRuntime.LogToBrowserConsoleError(message, args);
				break;
			case JsConsoleLogMode.Debug:
				await jsRuntime.LogToBrowserConsoleDebug(message, args);
				break;
			// Any mode without its own case falls back to console.log.
			default:
				await jsRuntime.LogToBrowserConsoleLog(message, args);
				break;
		}
	}

	public static async ValueTask LogToBrowserConsoleLog(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}
		// With no args, the message is neither prepared nor formatted, so braces or percent signs
		// in it cannot break string.Format.
		if (args == null || args.Length <= 0)
		{
			// The log entry carries the console function name as a prefix, so log lines can be
			// matched with what the browser shows.
			LogAndTraceHelper.LogInfo("[console.log] " + message);
			await jsRuntime.InvokeVoidAsync("console.log", (object)message);
		}
		else
		{
			// The browser receives the original printf-style message with args, while the log gets
			// a .NET-formatted copy. A message with more placeholders than args makes string.Format
			// throw.
			string prepared = prepareMessage(message);
			// Example: "Loaded %d items in %s" with args 3 and "1s" becomes "Loaded {0} items in
			// {1}" and is logged as "Loaded 3 items in 1s". A null message comes back from
			// prepareMessage as null and is formatted as an empty string.
			string line = string.Format(prepared ?? string.Empty, args);
			LogAndTraceHelper.LogInfo("[console.log] " + line);
			await jsRuntime.InvokeVoidAsync("console.log", (object)message, args);
		}
	}

	/// <summary>
	/// Same flow as LogToBrowserConsoleLog, logging at info level and calling console.info.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleInfo(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}
		if (args == null || args.Length <= 0)
		{
			LogAndTraceHelper.LogInfo("[console.info] " + message);
			await jsRuntime.InvokeVoidAsync("console.info", (object)message);
		}
		else
		{
			string prepared = prepareMessage(message);
			string line = string.Format(prepared ?? string.Empty, args);
			LogAndTraceHelper.LogInfo("[console.info] " + line);
			await jsRuntime.InvokeVoidAsync("console.info", (object)message, args);
		}
	}

	/// <summary>
	/// Same flow as LogToBrowserConsoleLog, but the log entry goes through LogError and the browser
	/// call goes to console.error.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleError(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}
		if (args == null || args.Length <= 0)
		{
			LogAndTraceHelper.LogError("[console.error] " + message);
			await jsRuntime.InvokeVoidAsync("console.error", (object)message);
		}
		else
		{
			string prepared = prepareMessage(message);
			string line = string.Format(prepared ?? string.Empty, args);
			LogAndTraceHelper.LogError("[console.error] " + line);
			await jsRuntime.InvokeVoidAsync("console.error", (object)message, args);
		}
	}

	/// <summary>
	/// Same flow as LogToBrowserConsoleLog, logging at warning level and calling console.warn.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleWarn(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}
		if (args == null || args.Length <= 0)
		{
			LogAndTraceHelper.LogWarn("[console.warn] " + message);
			await jsRuntime.InvokeVoidAsync("console.warn", (object)message);
		}
		else
		{
			string prepared = prepareMessage(message);
			string line = string.Format(prepared ?? string.Empty, args);
			LogAndTraceHelper.LogWarn("[console.warn] " + line);
			await jsRuntime.InvokeVoidAsync("console.warn", (object)message, args);
		}
	}

	/// <summary>
	/// Same flow as LogToBrowserConsoleLog, logging at debug level and calling console.debug.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleDebug(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}
		if (args == null || args.Length <= 0)
		{
			LogAndTraceHelper.LogDebug("[console.debug] " + message);
			await jsRuntime.InvokeVoidAsync("console.debug", (object)message);
		}
		else
		{
			string prepared = prepareMessage(message);
			string line = string.Format(prepared ?? string.Empty, args);
			LogAndTraceHelper.LogDebug("[console.debug] " + line);
			await jsRuntime.InvokeVoidAsync("console.debug", (object)message, args);
		}
	}

	#region ------------------------------------------------

	/// <summary>
	/// Converts printf-style conversion specifiers into numbered composite placeholders, in the
	/// order they appear. A null or empty message is returned unchanged.
	/// </summary>
	private static string prepareMessage(string message)
	{
		if (string.IsNullOrEmpty(message))
		{
			return message;
		}
		// Literal braces are escaped, so string.Format keeps them as text.
		message = message.Replace("{", "{{").Replace("}", "}}");
		// The lambda captures counter and increments it once per match, so placeholders are
		// numbered left to right starting at zero.
		int counter = 0;
		// Only a percent sign directly followed by one of these letters matches, so forms with
		// flags, width or precision such as %5d or %.2f stay literal text. Example: "{x} %s"
		// becomes "{{x}} {0}".
		string result = Regex.Replace(message, "%[diouxXeEfFgGcs]", _ => $"{{{counter++}}}");
		return result;
	}

	#endregion

	#endregion
}
