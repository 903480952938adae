using System.ServiceModel;
using System.ServiceModel.Description;
using ServiceReferenceCheckUpdate;
using ServiceReferenceCumulatedComponentsUpgrader;
using ServiceReferenceMiscHelper;
using ServiceReferenceOnlineImageLibrary;

namespace NorvoFen.Main.WebAccess
{
    internal sealed partial class WebServiceManager
    {
        // Each access makes a new SOAP client at the service's own address, so it always goes
        // through the proxy that is set now.

        public CheckUpdateClient CheckUpdateWS
        {
            get
            {
                var client = new CheckUpdateClient();
                applyProxy(client.Endpoint);
                return client;
            }
        }

        public CumulatedComponentsUpgraderClient CumulatedComponentsUpgraderWS
        {
            get
            {
                var client = new CumulatedComponentsUpgraderClient();
                applyProxy(client.Endpoint);
                return client;
            }
        }

        public MiscHelperClient MiscHelperWS
        {
            get
            {
                var client = new MiscHelperClient();
                applyProxy(client.Endpoint);
                return client;
            }
        }

        public OnlineImageLibraryClient OnlineImageLibraryWS
        {
            get
            {
                var client = new OnlineImageLibraryClient();
                applyProxy(client.Endpoint);
                return client;
            }
        }

        private void applyProxy(ServiceEndpoint endpoint)
        {
            if (endpoint.Binding is BasicHttpBinding binding)
            {
                var webProxy = WebProxy;
                var uri = endpoint.Address.Uri;
                // Without a proxy the binding uses the system default proxy; otherwise the proxy
                // for this exact URI, if any, is fixed into the binding.
                if (webProxy == null)
                {
                    binding.UseDefaultWebProxy = true;
                }
                else
                {
                    var proxyUri = webProxy.GetProxy(uri);
                    binding.ProxyAddress = webProxy.IsBypassed(uri) || proxyUri == null || proxyUri == uri ? null : proxyUri;
                    binding.BypassProxyOnLocal = webProxy.IsBypassed(uri);
                    binding.UseDefaultWebProxy = false;
                }
            }
        }
    }
}
