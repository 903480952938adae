/*
 * Holds the program-wide web settings in a lazily created singleton. The proxy is not cached: each
 * read of WebProxy starts from the system proxy and copies in credentials from a serialized value
 * stored under WebServiceProxy. SetProxySettings writes that value and flushes the storage.
 * Downloads and new web clients both read WebProxy, so a saved change applies to the next call.
 */
using System.Net;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Http;

using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Scheduler.Logic
{
	/// <summary>
	/// Manager für die Verwaltung der programmweiten WebServices. Hilft u.a. dabei, Proxies global festzulegen.
	/// Zugriff auf die Instanz über den Singleton <see cref="Current"/>.
	/// </summary>
	internal sealed class WebServiceManager
	{
		private WebServiceManager()
		{

		}

		public delegate void SimpleAction();
		public delegate void SimpleActionFailure(Exception x);
		public delegate void SimpleActionSuccess();

		private static readonly Lazy<WebServiceManager> CurrentInstance = new Lazy<WebServiceManager>(() => new WebServiceManager());

		public static WebServiceManager Current => CurrentInstance.Value;

		public IWebProxy? WebProxy
		{
			get
			{
				var systemProxy = WebProxyHelper.SafeGetSystemWebProxy();

				// Only the credentials of the stored proxy are used, not its address. The system
				// proxy is returned even when nothing is stored.
				if (StringHelper.DeserializeFromString<WebProxySerializator>(PersistanceHelper.RestoreValue("WebServiceProxy") as string, true)?.WebProxy?.Credentials is NetworkCredential credential)
				{
					var networkCredential = new NetworkCredential(
						credential.UserName,
						credential.Password,
						credential.Domain);
					systemProxy.Credentials = networkCredential;
				}

				return systemProxy;
			}
			private set
			{
				PersistanceHelper.SaveValue("WebServiceProxy", StringHelper.SerializeToString(new WebProxySerializator(value)));
			}
		}

		public void SetProxySettings(IWebProxy? webProxy)
		{
			WebProxy = webProxy;
			PersistanceHelper.Storage.Flush();
		}

		/// <summary>
		/// Ruft eine Aktion auf, die unmittelbar auf einen Webservice zugreift. Eine dabei auftretende
		/// WebException wird protokolliert und an den Fehler-Callback weitergereicht.
		/// </summary>
		public static void GuardWebServiceCall(
			SimpleAction action,
			SimpleActionFailure onFailure,
			SimpleActionSuccess onSuccess)
		{
			if (action == null)
			{
				return;
			}
			try
			{
				action();
			}
			catch (WebException x)
			{
				// Only WebException is caught and any other exception propagates; onSuccess runs
				// only when action returned normally.
				LogAndTraceHelper.LogError(x, "Silently caught WebException during guarded web service call.");

				onFailure?.Invoke(x);
				return;
			}

			onSuccess?.Invoke();
		}

		/// <summary>
		/// Download Temporary File.
		/// </summary>
		public ZetaTemporaryFileCreator DownloadTemporaryFile(string url, Cancelable? cancelable = null)
		{
			// If the download fails, the temporary file is disposed before the exception is
			// rethrown. On success the caller owns the file and must dispose it.
			var tfc = new ZetaTemporaryFileCreator();
			try
			{
				FromUrlDownloader.DownloadToFile(url, tfc.FilePath, cancelable, WebProxy);
			}
			catch (Exception)
			{
				tfc.Dispose();
				throw;
			}

			return tfc;
		}

		/// <summary>
		/// Erstellt einen neuen WebClient, der den programmweit konfigurierten Proxy verwendet. Setzt diesen ein, falls
		/// konfiguriert.
		/// </summary>
		public WebClient NewWebClient()
		{
			var wc = new WebClientEnhanced();

			var webProxy = WebProxy;
			// Without a proxy, the client keeps its default proxy setting.
			if (webProxy != null)
			{
				wc.Proxy = webProxy;
			}

			return wc;
		}
	}
}
