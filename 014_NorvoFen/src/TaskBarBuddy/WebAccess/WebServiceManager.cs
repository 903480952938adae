/*
 * Holds one process-wide set of SOAP clients for the backend services, plus the proxy settings
 * they use. Each client is created on first access from a binding and endpoint built by
 * generateInfo, and is then cached. generateInfo combines a built-in URL, an optional AppSettings
 * override and the current proxy. Setting a new proxy stores it in serialised form and drops both
 * cached clients, so the next access rebuilds them. Helpers also guard calls against WebException,
 * download to temporary files and create web clients through the same proxy.
 */
using System;
using System.Configuration;
using System.Net;
using System.ServiceModel;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeTaskBarBuddy;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ServiceReferenceBuddyCommunication;
using ServiceReferenceMiscHelper;

namespace NorvoFen.TaskBarBuddy.WebAccess;

sealed class WebServiceManager
{
    public delegate void SimpleAction();

    public delegate void SimpleActionFailure(Exception x);

    public delegate void SimpleActionSuccess();

    /// <summary>
    /// Lazy creates the single instance on the first read of Current; the constructor is private,
    /// so no other instance exists.
    /// </summary>
    private static readonly Lazy<WebServiceManager> CurrentInstance = new(() => new WebServiceManager());

    private MiscHelperClient _miscHelperWS;
    private NorvoFenBuddyCommunicationClient _communicationWS;

    private WebServiceManager() { }

    public static WebServiceManager Current => CurrentInstance.Value;

    public IWebProxy WebProxy
    {
        get
        {
            // Rebuilt on every read: the system proxy is fetched fresh, and when the stored
            // serialised proxy has NetworkCredential credentials, a copy of them is attached.
            var webProxy = WebProxyHelper.SafeGetSystemWebProxy();
            // modified plans: do some additional proxy authentication
            if (StringHelper.DeserializeFromString<WebProxySerializator>(TbbGlobalHelper.SerializedProxy, true)?.WebProxy?.Credentials is NetworkCredential oldProxyCredentials)
            {
                var newProxyCredentials = new NetworkCredential(oldProxyCredentials.UserName, oldProxyCredentials.Password, oldProxyCredentials.Domain);
                webProxy.Credentials = newProxyCredentials;
            }
            return webProxy;
        }
        private set
        {
            // Existing clients captured the proxy in their bindings at creation, so clearing the
            // fields is what makes the new proxy take effect.
            TbbGlobalHelper.SerializedProxy = StringHelper.SerializeToString(new WebProxySerializator(value));

            // reset all services
            this._communicationWS = null;
            this._miscHelperWS = null;
        }
    }

    public NorvoFenBuddyCommunicationClient BuddyCommunicationWS
    {
        get
        {
            // Created once and reused until SetProxySettings clears the field.
            if (this._communicationWS == null)
            {
                var info = this.generateInfo("https://backend.example/16.8/WebServices/NorvoFenBuddyCommunication.asmx", "ws.url.norvoFenBuddyCommunication");
                this._communicationWS = new NorvoFenBuddyCommunicationClient(info.Binding, info.Address);
            }
            return this._communicationWS;
        }
    }

    public MiscHelperClient MiscHelperWS
    {
        get
        {
            if (this._miscHelperWS == null)
            {
                var info = this.generateInfo("https://backend.example/16.8/WebServices/MiscHelper.asmx", "ws.url.miscHelper");
                this._miscHelperWS = new MiscHelperClient(info.Binding, info.Address);
            }
            return this._miscHelperWS;
        }
    }

    public void SetProxySettings(IWebProxy webProxy)
    {
        this.WebProxy = webProxy;
    }

    private sealed class CreationInfo
    {
        public BasicHttpBinding Binding { get; init; }

        public EndpointAddress Address { get; init; }
        }

    private CreationInfo generateInfo(string url, string alternativeLookupKey)
    {
        // A one-hour limit is applied to open, send, receive and close. Buffer sizes, message
        // sizes and reader quotas are raised to their maximums, and transport security means the
        // address must use HTTPS.
        var timeout = TimeSpan.FromSeconds(3600);
        BasicHttpBinding binding = new()
        {
            MaxBufferSize = int.MaxValue,
            ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
            MaxReceivedMessageSize = int.MaxValue,
            AllowCookies = true,
            Security = { Mode = BasicHttpSecurityMode.Transport },
            SendTimeout = timeout,
            CloseTimeout = timeout,
            OpenTimeout = timeout,
            ReceiveTimeout = timeout
        };

        // use (possibly overriden) server url
        if (!string.IsNullOrEmpty(alternativeLookupKey))
        {
            // A non-empty AppSettings entry under the lookup key replaces the built-in URL;
            // ReplaceDefaultBackendUrl is then applied to whichever URL was chosen.
            string overridingUrl = ConfigurationManager.AppSettings[alternativeLookupKey];
            if (!string.IsNullOrEmpty(overridingUrl)) url = overridingUrl;
        }

        Uri uri = new(BackendHelper.ReplaceDefaultBackendUrl(url));
        IWebProxy webProxy = this.WebProxy;
        // Without a proxy the binding falls back to the system default proxy; otherwise the proxy
        // for this exact URI, if any, is fixed into the binding.
        if (webProxy == null) binding.UseDefaultWebProxy = true;
        else
        {
            Uri proxyUri = webProxy.GetProxy(uri);
            // Example: when the proxy bypasses the service URI, ProxyAddress becomes null and
            // BypassProxyOnLocal true. When GetProxy returns null or the URI itself, the call also
            // goes direct; otherwise the returned proxy URI is used.
            binding.ProxyAddress = webProxy.IsBypassed(uri) || proxyUri == null || proxyUri == uri ? null : proxyUri;
            binding.BypassProxyOnLocal = webProxy.IsBypassed(uri);
            binding.UseDefaultWebProxy = false;
        }
        EndpointAddress remoteAddress = new(uri);

        LogCentral.SafeLogInfo($"Creating SOAP service call to URL '{remoteAddress.Uri}' with Proxy '{binding.ProxyAddress}'.");

        return new CreationInfo
        {
            Binding = binding,
            Address = remoteAddress,
        };
    }

    /// <summary>
    /// Only WebException is caught and handed to onFailure; any other exception propagates.
    /// onSuccess runs only when action returns normally, and a null action calls neither callback.
    /// </summary>
    public static void GuardWebServiceCall(SimpleAction action, SimpleActionFailure onFailure, SimpleActionSuccess onSuccess)
    {
        if (action == null) return;

        try
        {
            action();
        }
        catch (WebException x)
        {
            LogCentral.SafeLogError(x, "Silently caught WebException during guarded web service call. Possibly forwarding.");
            if (onFailure != null) onFailure(x);
            return;
        }

        if (onSuccess != null) onSuccess();
    }

    /// <summary>
    /// On success the caller owns the returned temporary file and must dispose it; on any download
    /// failure it is disposed here before the exception is rethrown.
    /// </summary>
    public ZetaTemporaryFileCreator DownloadTemporaryFile(string url, Cancelable cancelable = null)
    {
        ZetaTemporaryFileCreator result = new();

        try
        {
            // download to file
            FromUrlDownloader.DownloadToFile(url, result.FilePath, cancelable, this.WebProxy);
        }
        catch (Exception)
        {
            result.Dispose();
            throw;
        }

        return result;
    }

    public WebClientEnhanced NewWebClient()
    {
        WebClientEnhanced wc = new();
        IWebProxy proxy = this.WebProxy;
        // Without a proxy, the client keeps its own default proxy setting.
        if (proxy != null) wc.Proxy = proxy;
        return wc;
    }
    }
