/*
 * Wraps the script communicator in a COM-visible, auto-dual object that WebView2 can hand to page
 * script. Each call is forwarded unchanged, and any exception is logged with the function name and
 * payload.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowserScriptCommunication;

/// <summary>
///     WebView2 host-object bridge exposed to the Unsplash picker JavaScript.
///     Delegates all <see cref="DispatchScriptCall" /> invocations to an
///     <see cref="UnsplashGetSetScriptCommunicator" />.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
[ComVisible(true)]
public sealed class JavaScriptToCSharpCallerAsyncBoundObject
{
	private readonly UnsplashGetSetScriptCommunicator _communicator;

	internal JavaScriptToCSharpCallerAsyncBoundObject(UnsplashGetSetScriptCommunicator communicator)
	{
		_communicator = communicator;
	}

	public string DispatchScriptCall(string function, string key)
	{
		try
		{
			return _communicator.DispatchScriptCall(function, key);
		}
		catch (Exception e)
		{
			LogAndTraceHelper.LogError(e, $@"Error during JavaScript script call dispatching of function „{function}“, parameters „{key}“.");
			// A bare throw keeps the original stack trace, so after logging the error still
			// propagates instead of being swallowed.
			throw;
		}
	}
}
