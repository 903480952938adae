using System.Net;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

/// <summary>How the program makes web requests: its proxy, and a wrapper that asks for proxy credentials when needed.</summary>
public interface IWebRequestAbstractor
{
    IWebProxy WebProxy { get; }

    void DoProxyProtect(ProxyProtecteeDelegate protectee);
}
