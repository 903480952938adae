using System;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys.Json;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromUnsplash.SelectBrowserScriptCommunication;

/// <summary>
///     Dispatches
///     JavaScript-to-C# script calls from the Unsplash picker page to the owning
///     <see cref="ImageSelectionFromUnsplashControl" />. Supported functions:
///     <list type="bullet">
///         <item><description><c>downloadImage</c> — host downloads and persists one image.</description></item>
///         <item><description>
///             <c>openUrl</c> — host opens an external URL in the default browser.
///         </description></item>
///     </list>
/// </summary>
internal sealed class UnsplashGetSetScriptCommunicator
{
	private ImageSelectionFromUnsplashControl _owner;

	public UnsplashGetSetScriptCommunicator(ImageSelectionFromUnsplashControl owner)
	{
		_owner = owner;
	}

	/// <summary>
	/// Function names are matched case-sensitively. Any other name throws, and that surfaces to the
	/// script.
	/// </summary>
	public string DispatchScriptCall(string function, string key)
	{
		switch (function)
		{
			case "downloadImage":
				return handleDownloadImage(key);
			case "openUrl":
				return handleOpenUrl(key);
			default:
				throw new UnhandledHostApiCallException(function);
		}
	}

	private string handleDownloadImage(string key)
	{
		// The key is a JSON object. Malformed JSON throws from Parse.
		JObject document = JObject.Parse(key);
		string id = document.GetString("id");
		string url = document.GetString("imageUrl");
		string pingEventUrl = document.GetString("downloadLocation");
		bool doubleClick = document.GetBool("doubleClick");

		// Fallback ID in case the caller forgot to send one.
		if (string.IsNullOrEmpty(id))
		{
			// A missing or empty id is replaced by a fresh GUID in "N" format, 32 hex digits with
			// no dashes. Repeated calls without an id therefore never share an id.
			id = Guid.NewGuid().ToString("N");
		}

		// This blocks the bridge thread until the UI-thread delegate is invoked. The async lambda
		// may return at its first await, so completion of the download is not awaited here.
		FormHelper.InvokeOnUiThread(_owner, InvokeMode.Wait, async () =>
		{
			await _owner.NotifySelectAndDownloadImage(id, url, pingEventUrl, doubleClick);
		});

		// An empty JSON object is returned whatever the outcome of the download.
		return "{}";
	}

	private string handleOpenUrl(string key)
	{
		JObject document = JObject.Parse(key);
		string url = document.GetString("url");

		// Only absolute http or https URLs are opened. Anything else, including null, is ignored
		// silently with the same "{}" result.
		if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ||
			(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
		{
			return "{}";
		}

		FormHelper.InvokeOnUiThread(_owner, InvokeMode.Wait, () =>
		{
			MainHost.Instance.ShellExecute(uri.AbsoluteUri);
		});

		return "{}";
	}
}
