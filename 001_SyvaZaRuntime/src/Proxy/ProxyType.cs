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
        Http
    }
}
