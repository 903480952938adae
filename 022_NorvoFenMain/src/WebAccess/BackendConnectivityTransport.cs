/*
 * Checks backend reachability in three steps: it resolves the API base URL, authenticates with a
 * user name and API key to get a bearer token, then posts a random GUID ping that must come back
 * echoed. The current step name is kept in phase and reported through phaseChanged before each
 * step, so a result says which step ended the check. Exceptions are never thrown to the caller;
 * ConnectivityProbe.ClassifyFailure turns them into a ConnectivityResult.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace NorvoFen.Main.WebAccess;

internal static class BackendConnectivityTransport
{
    internal static async Task<ConnectivityResult> CheckAsync(
        Func<CancellationToken, Task<string>> resolveApiUrl,
        Func<HttpClient> createClient,
        string userName,
        string apiKey,
        CancellationToken cancellationToken,
        Action<string>? phaseChanged = null)
    {
        string phase = "Resolve";
        try
        {
            phaseChanged?.Invoke(phase);
            string apiUrl = (await resolveApiUrl(cancellationToken).ConfigureAwait(false)).TrimEnd('/');
            cancellationToken.ThrowIfCancellationRequested();
            using var client = createClient();
            phase = "Authenticate";
            phaseChanged?.Invoke(phase);
            using var authentication = await client.PostAsJsonAsync(
                apiUrl + "/v1.0/user/authenticate",
                new { UserName = userName, APIKey = apiKey },
                cancellationToken).ConfigureAwait(false);
            authentication.EnsureSuccessStatusCode();
            string authenticationText = await authentication.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            using var authenticationJson = JsonDocument.Parse(authenticationText);
            string? token = GetString(authenticationJson.RootElement, "token");
            // A successful response with no string "token" property means the service answered but
            // is not usable, so it is reported as ServiceUnavailable rather than a network fault.
            if (string.IsNullOrWhiteSpace(token))
            {
                return new ConnectivityResult(ConnectivityFailure.ServiceUnavailable, phase);
            }
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);

            // A fresh GUID for each call means an old or replayed response cannot pass
            // IsValidPong.
            string ping = Guid.NewGuid().ToString("D");
            phase = "Ping";
            phaseChanged?.Invoke(phase);
            using var response = await client.PostAsJsonAsync(
                apiUrl + "/v1.0/misc/ping",
                new { Username = (string?)null, Ping = ping },
                cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            string responseText = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            using var pingResult = JsonDocument.Parse(responseText);
            return new ConnectivityResult(
                IsValidPong(ping, GetString(pingResult.RootElement, "pong"))
                    ? ConnectivityFailure.None
                    : ConnectivityFailure.ServiceUnavailable,
                phase);
        }
        catch (Exception exception)
        {
            // The classified failure keeps its kind, but its phase "Completed" is replaced by the
            // step that threw; e.g. a socket error while authenticating gives NetworkUnavailable
            // with phase "Authenticate".
            return ConnectivityProbe.ClassifyFailure(exception) with { Phase = phase };
        }
    }

    /// <summary>
    /// The pong must be the ping, a hyphen, then text that Guid.TryParse accepts. For example, the
    /// ping followed by "-" and another GUID passes, but the bare ping or the ping plus "-x" fails.
    /// A null pong returns false.
    /// </summary>
    internal static bool IsValidPong(string? ping, string? pong)
    {
        return pong is not null
            && pong.StartsWith(ping + "-", StringComparison.Ordinal)
            && Guid.TryParse(pong[(ping!.Length + 1)..], out _);
    }

    /// <summary>
    /// Returns the first property whose name matches case-insensitively and whose value is a JSON
    /// string. It returns null for a root that is not an object, for a missing name, or for a value
    /// that is not a string, so "Token": 5 is ignored.
    /// </summary>
    private static string? GetString(JsonElement element, string name)
    {
        if (element.ValueKind != JsonValueKind.Object) return null;
        foreach (var property in element.EnumerateObject())
        {
            if (property.Name.Equals(name, StringComparison.OrdinalIgnoreCase)
                && property.Value.ValueKind == JsonValueKind.String)
            {
                return property.Value.GetString();
            }
        }
        return null;
    }
}
