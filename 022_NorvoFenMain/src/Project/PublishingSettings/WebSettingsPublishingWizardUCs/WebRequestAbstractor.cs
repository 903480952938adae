/*
 * Adapts the IWebRequestAbstractor interface to the application's web-access layer, using the
 * global proxy settings and passing the stored form to ProxyProtect.
 */
using System.Net;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using Form = System.Windows.Forms.Form;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs {

    internal class WebRequestAbstractor : IWebRequestAbstractor {
        private readonly Form _form;

        public WebRequestAbstractor(Form form) {
            _form = form;
        }

        /// <summary>
        /// The proxy is read from WebServiceManager.Current on every access, so any change there
        /// takes effect immediately.
        /// </summary>
        IWebProxy? IWebRequestAbstractor.WebProxy
        {
            get
            {
                return WebServiceManager.Current.WebProxy;
            }
        }

        void IWebRequestAbstractor.DoProxyProtect(ProxyProtecteeDelegate protectee)
        {
            // The wrapper lambda adapts the delegate type for ProxyProtect (no web client to re-configure).
            ProxyProtect.DoProxyProtect<object?>(null, _form, () => protectee());
        }
    }
}
