using System;
using System.Net;
using System.Xml.Serialization;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.RuntimeBase.Http
{
    /// <summary>
    /// A web proxy in a form that can be stored as text in the settings (XML, see
    /// StringHelper.SerializeToString / DeserializeFromString): its address, bypass rules and
    /// credentials. The password is stored encrypted.
    /// </summary>
    [Serializable]
    public sealed class WebProxySerializator
    {
        public WebProxySerializator()
        {
        }

        public WebProxySerializator(IWebProxy webProxy)
        {
            if (webProxy == null) return;

            if (webProxy is WebProxy proxy)
            {
                Address = proxy.Address?.ToString();
                BypassOnLocal = proxy.BypassProxyOnLocal;
                BypassList = proxy.BypassList;
                UseDefaultCredentials = proxy.UseDefaultCredentials;
            }

            if (webProxy.Credentials is NetworkCredential credential && !ReferenceEquals(credential, CredentialCache.DefaultCredentials))
            {
                UserName = credential.UserName;
                EncryptedPassword = StringHelper.EncryptString(credential.Password);
                Domain = credential.Domain;
            }
            else if (webProxy.Credentials != null)
            {
                UseDefaultCredentials = true;
            }
        }

        public string Address { get; set; }

        public bool BypassOnLocal { get; set; }

        public string[] BypassList { get; set; }

        public bool UseDefaultCredentials { get; set; }

        public string UserName { get; set; }

        public string EncryptedPassword { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// The stored proxy; without an address it is the system's proxy with the stored
        /// credentials.
        /// </summary>
        [XmlIgnore]
        public IWebProxy WebProxy
        {
            get
            {
                IWebProxy result;
                if (string.IsNullOrEmpty(Address))
                {
                    result = WebProxyHelper.SafeGetSystemWebProxy();
                }
                else
                {
                    result = new WebProxy(Address, BypassOnLocal, BypassList ?? Array.Empty<string>());
                }

                if (!string.IsNullOrEmpty(UserName))
                {
                    result.Credentials = new NetworkCredential(UserName, StringHelper.DecryptString(EncryptedPassword, false), Domain);
                }
                else if (UseDefaultCredentials)
                {
                    result.Credentials = CredentialCache.DefaultCredentials;
                }

                return result;
            }
        }

        /// <summary>
        /// This proxy as settings text.
        /// </summary>
        public string SerializeToString()
        {
            return StringHelper.SerializeToString(this);
        }
    }
}
