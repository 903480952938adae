namespace SyvaZa.Runtime.Proxy
{
    /// <summary>
    /// Kind of proxy the publishing connection goes through.
    /// </summary>
    public enum ProxyType
    {
        None,
        Socks4,
        Socks4A,
        Socks5,
        Http,

        // The names the automation server's publish settings use: no proxy, and a proxy the user
        // sets up (address, port, login), which goes out as an HTTP proxy.
        NONE = None,
        NoProxy = None,
        Undefined = None,
        Customproxy = Http
    }
}
