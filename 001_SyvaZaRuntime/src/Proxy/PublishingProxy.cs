/*
 * Holds one proxy's settings and turns them into Rebex proxy objects, one for the FTP client and
 * one for the SFTP client. Each conversion property builds a new object on every read. Each maps
 * ProxyType to the matching Rebex value, with Http becoming HttpConnect, and copies the port only
 * when it is not 0, 21 or 22.
 */
using System;
using System.Collections.Generic;

namespace SyvaZa.Runtime.Proxy
{
    public class PublishingProxy
    {

        /// <summary>
        /// Type starts as None, so a new instance is empty until both a type and a host are set.
        /// </summary>
        public PublishingProxy()
        {
            BypassList = [];
            Encoding = System.Text.Encoding.Default;
            Type = ProxyType.None;
        }


        /// <summary>
        /// Example: Socks5 with a null or "" host is still empty.
        /// </summary>
        public bool IsEmpty => Type == ProxyType.None || string.IsNullOrEmpty(Host);

        public ProxyType Type { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public string DomainName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }


        public bool BypassProxyOnLocal { get; set; }

        public System.Text.Encoding Encoding { get; set; }

        /// <summary>
        /// Only the constructor assigns the list, so callers change its contents rather than
        /// replace it.
        /// </summary>
        public List<string> BypassList { get; private set; }

        /// <summary>
        /// Changes made to the returned object do not flow back here, because each read creates a
        /// new one.
        /// </summary>
        public Rebex.Net.FtpProxy RebexFtpProxy
        {
            get
            {
                var result = new Rebex.Net.FtpProxy
                {
                    Host = Host,
                    BypassProxyOnLocal = BypassProxyOnLocal,
                    UserName = UserName,
                    Password = Password,
                    ProxyType = Type switch
                    {
                        ProxyType.None => Rebex.Net.FtpProxyType.None,
                        ProxyType.Socks4 => Rebex.Net.FtpProxyType.Socks4,
                        ProxyType.Socks5 => Rebex.Net.FtpProxyType.Socks5,
                        ProxyType.Http => Rebex.Net.FtpProxyType.HttpConnect,
                        ProxyType.Socks4A => Rebex.Net.FtpProxyType.Socks4a,
                        _ => throw new ArgumentOutOfRangeException(),
                    }
                };

                // Example: port 1080 is copied, while port 21 leaves the FtpProxy on its own
                // default port.
                if (Port != 0 && Port != 21 && Port != 22)
                {
                    result.Port = Port;
                }

                return result;
            }
        }


        public Rebex.Net.Proxy RebexSftpProxy
        {
            get
            {
                var result = new Rebex.Net.Proxy
                {
                    Host = Host,
                    BypassProxyOnLocal = BypassProxyOnLocal,
                    AuthenticationMethod = string.IsNullOrEmpty(UserName) ? Rebex.Net.ProxyAuthentication.None : Rebex.Net.ProxyAuthentication.Basic,
                    Credentials = new System.Net.NetworkCredential(UserName, Password),
                    ProxyType = Type switch
                    {
                        ProxyType.None => Rebex.Net.ProxyType.None,
                        ProxyType.Socks4 => Rebex.Net.ProxyType.Socks4,
                        ProxyType.Socks5 => Rebex.Net.ProxyType.Socks5,
                        ProxyType.Http => Rebex.Net.ProxyType.HttpConnect,
                        ProxyType.Socks4A => Rebex.Net.ProxyType.Socks4a,
                        _ => throw new ArgumentOutOfRangeException(),
                    }
                };

                // The port rule is the same as in RebexFtpProxy: 0, 21 and 22 are never copied.
                if (Port != 0 && Port != 21 && Port != 22)
                {
                    result.Port = Port;
                }

                return result;
            }
        }
    }
}
