// Stand-in for the licensing and activation web service client (the maker's licence server is not
// reachable here): it answers every activation and deactivation with a refusal.
namespace NorvoFen.LicensingV17;

using System;
using System.Collections.Generic;
using System.Net;

internal sealed class LicensingServiceClient
{
    public LicensingServiceClient(Uri endpoint, IWebProxy? proxy)
    {
        Endpoint = endpoint;
        Proxy = proxy;
    }

    public Uri Endpoint { get; }

    public IWebProxy? Proxy { get; }

    /// <summary>
    /// Always refuses, in the fault form a licence server uses ("ErrorCode:[...]").
    /// </summary>
    public string ActivateLicense(string? licenseKey, string installationId, IEnumerable<KeyValuePair<string, string>> additionalInfos)
    {
        throw new Exception($"No licensing server is available at {Endpoint}. ErrorCode:[NoInternetConnection]");
    }

    public void DeactivateLicense(string? licenseKey, string installationId)
    {
        throw new Exception($"No licensing server is available at {Endpoint}. ErrorCode:[NoInternetConnection]");
    }
}
