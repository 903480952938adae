/*
 * Mirrors diagnostic messages into both the application log, through LogAndTraceHelper, and the
 * browser console, through JS interop, but only when a persisted setting allows it.
 * LogToBrowserConsoleLogTyped picks one of five level-specific methods by mode, and each of those
 * checks the setting again and returns early when it is off. When format arguments are given,
 * prepareMessage turns the printf-style console template into a .NET composite format string for
 * the application log. The browser still receives the untouched template.
 */
using System.Text.RegularExpressions;

using Microsoft.JSInterop;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.UI.Base;

public static class JSRuntimeExtensions
{
	private const bool defaultWantLogToBrowserConsole = false;
	/// <summary>
	/// The setting is restored and converted once, on first access, with false as the fallback for
	/// both steps. The Lazy caches the result, so a stored value changed later has no effect for
	/// the rest of the process.
	/// </summary>
	private static readonly Lazy<bool> wantLogToBrowserConsoleLazy = new Lazy<bool>(() =>
		ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("WebView2.AllowLogToBrowserConsole", defaultWantLogToBrowserConsole), defaultWantLogToBrowserConsole)
	);

	public static bool WantLogToBrowserConsole => wantLogToBrowserConsoleLazy.Value;


	public static async ValueTask LogToBrowserConsoleLogTyped(this IJSRuntime jsRuntime, JsConsoleLogMode logMode, string message, params object[] args)
	{
		// When the setting is off, nothing is written anywhere, not even to the application log.
		if (!WantLogToBrowserConsole)
		{
			return;
		}

		var mode = logMode;
		switch (mode)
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
			// Any mode value outside the five named cases is written as console.log.
			default:
				await jsRuntime.LogToBrowserConsoleLog(message, args);
				break;
		}
	}

	/// <summary>
	/// Logs a message to the application log and to the browser console.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleLog(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}

		// The lifted comparison is false for a null array as well as an empty one. Both take the
		// plain branch, where the message is logged verbatim and never parsed as a format string,
		// so stray braces cannot break it there.
		if (args?.Length > 0)
		{
			string preparedMessage = prepareMessage(message);
			// Example: "Loaded %s in %d ms" with args "a" and 12 is prepared as "Loaded {0} in {1}
			// ms" and logged as "Loaded a in 12 ms". A null message is formatted as an empty
			// string. If the prepared template has more indexes than there are args, string.Format
			// throws FormatException.
			LogAndTraceHelper.LogInfo($"[console.log] {string.Format(preparedMessage ?? string.Empty, args)}");
			// The browser gets the original template, not the prepared one.
			await jsRuntime.InvokeVoidAsync("console.log", message, args);
		}
		else
		{
			LogAndTraceHelper.LogInfo($"[console.log] {message}");
			await jsRuntime.InvokeVoidAsync("console.log", message);
		}
	}

	/// <summary>
	/// Logs an info message to the application log and to the browser console.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleInfo(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}

		if (args?.Length > 0)
		{
			string preparedMessage = prepareMessage(message);
			LogAndTraceHelper.LogInfo($"[console.info] {string.Format(preparedMessage ?? string.Empty, args)}");
			await jsRuntime.InvokeVoidAsync("console.info", message, args);
		}
		else
		{
			LogAndTraceHelper.LogInfo($"[console.info] {message}");
			await jsRuntime.InvokeVoidAsync("console.info", message);
		}
	}

	/// <summary>
	/// Logs an error message to the application log and to the browser console.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleError(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}

		if (args?.Length > 0)
		{
			string preparedMessage = prepareMessage(message);
			LogAndTraceHelper.LogError($"[console.error] {string.Format(preparedMessage ?? string.Empty, args)}");
			await jsRuntime.InvokeVoidAsync("console.error", message, args);
		}
		else
		{
			LogAndTraceHelper.LogError($"[console.error] {message}");
			await jsRuntime.InvokeVoidAsync("console.error", message);
		}
	}

	/// <summary>
	/// Logs a warning message to the application log and to the browser console.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleWarn(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}

		if (args?.Length > 0)
		{
			string preparedMessage = prepareMessage(message);
			LogAndTraceHelper.LogWarn($"[console.warn] {string.Format(preparedMessage ?? string.Empty, args)}");
			await jsRuntime.InvokeVoidAsync("console.warn", message, args);
		}
		else
		{
			LogAndTraceHelper.LogWarn($"[console.warn] {message}");
			await jsRuntime.InvokeVoidAsync("console.warn", message);
		}
	}

	/// <summary>
	/// Logs a debug message to the application log and to the browser console.
	/// </summary>
	public static async ValueTask LogToBrowserConsoleDebug(this IJSRuntime jsRuntime, string message, params object[] args)
	{
		if (!WantLogToBrowserConsole)
		{
			return;
		}

		if (args?.Length > 0)
		{
			string preparedMessage = prepareMessage(message);
			LogAndTraceHelper.LogDebug($"[console.debug] {string.Format(preparedMessage ?? string.Empty, args)}");
			await jsRuntime.InvokeVoidAsync("console.debug", message, args);
		}
		else
		{
			LogAndTraceHelper.LogDebug($"[console.debug] {message}");
			await jsRuntime.InvokeVoidAsync("console.debug", message);
		}
	}

	private static string? prepareMessage(string message)
	{
		if (string.IsNullOrEmpty(message))
		{
			return message;
		}

		// Doubling literal braces first keeps string.Format from reading them as placeholders. For
		// example, "{x}" becomes "{{x}}" and prints as "{x}".
		string escapedMessage = message.Replace("{", "{{").Replace("}", "}}");
		// With no % present, there are no placeholders, so string.Format ignores every arg.
		if (!escapedMessage.Contains('%'))
		{
			return escapedMessage;
		}

		int counter = 0;
		// Each match is replaced by the next index in order of appearance, with the captured
		// counter advancing per match. So "%s=%d" becomes "{0}={1}". Only a single conversion
		// letter right after % counts; "%5d" stays literal text.
		string preparedMessage = Regex.Replace(escapedMessage, @"%[diouxXeEfFgGcs]", _ => $"{{{counter++}}}");

		return preparedMessage;
	}
}
