/*
 * Sends POST requests as JSON or as multipart form data to a hosting web service, then turns each
 * reply into a typed object or a HostingServiceException. Each public call builds one cancellation
 * token from an optional per-call timeout and the caller's token. It sends through a shared retry
 * loop that builds a fresh request for every attempt and adds the API key and Basic credentials.
 * The response is read with the same token. Error bodies in JSON, HTML or plain text are reduced
 * to one short readable message, plus a code when the JSON carries one.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace TordaLor.ClientRuntime;

internal sealed class HostingRestClient : IDisposable
{
    /// <summary>
    /// Counts every send in one call, including the resend made after a 417 reply, so one call
    /// makes at most four paced sends.
    /// </summary>
    private const int MaxHttpAttempts = 4;
    private const int MaxErrorMessageLength = 800;

    /// <summary>
    /// A null naming policy keeps property names as the C# types declare them when writing; reading
    /// matches names regardless of case.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
    {
        PropertyNamingPolicy = null,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>
    /// The delay before the second, third and fourth sends, indexed by the number of the attempt
    /// that just failed.
    /// </summary>
    private static readonly TimeSpan[] RetryDelays =
    [
        TimeSpan.FromMilliseconds(250),
        TimeSpan.FromMilliseconds(750),
        TimeSpan.FromMilliseconds(1500)
    ];

    private readonly HttpClient _client;
    private readonly Uri _baseUri;
    private readonly bool _expectContinue;
    private readonly string _apiKey;
    /// <summary>
    /// Base64 of "email:password", or null when either value is missing, in which case no
    /// Authorization header is sent.
    /// </summary>
    private readonly string? _basicAuthHeader;

    public HostingRestClient(HostingClientConfiguration configuration)
    {
        if (configuration is null)
        {
            throw new ArgumentNullException(nameof(configuration));
        }

        _baseUri = BuildBaseUri(configuration.ServerWebServiceUri);
        _expectContinue = configuration.Expect100Continue;
        // A blank configured key is replaced by this fixed literal, so _apiKey is never blank and
        // every request carries an X-Api-Key header.
        _apiKey = string.IsNullOrWhiteSpace(configuration.ApiKey)
            ? "YOUR_API_KEY"
            : configuration.ApiKey;
        _basicAuthHeader = BuildBasicAuthHeader(configuration);

        // Cookies set by the server are kept in this container and sent on all later requests made
        // by this instance, across calls.
        var handler = new HttpClientHandler
        {
            UseCookies = true,
            CookieContainer = new CookieContainer(),
            UseProxy = true
        };

        // Without a configured proxy, UseProxy = true leaves the handler on the system default
        // proxy.
        if (configuration.Proxy is not null)
        {
            handler.Proxy = configuration.Proxy;
        }

        // This is the client-wide upper bound; a per-call timeout passed to PostAsync or
        // PostMultipartAsync can only make a call shorter.
        _client = new HttpClient(handler)
        {
            Timeout = TimeSpan.FromHours(1)
        };
    }

    public void Dispose()
    {
        _client.Dispose();
    }

    public async Task<TResponse> PostAsync<TRequest, TResponse>(
        string relativeUrl,
        TRequest request,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        // The timeout source starts counting here, so it covers serialization, every retry, the
        // waits between retries and reading the body.
        using var localTimeoutCts = timeout.HasValue
            ? new CancellationTokenSource(timeout.Value)
            : null;
        using var linkedCts = localTimeoutCts is not null && cancellationToken.CanBeCanceled
            ? CancellationTokenSource.CreateLinkedTokenSource(localTimeoutCts.Token, cancellationToken)
            : null;
        // Uses the linked token when both exist; otherwise uses the timeout token alone, or the
        // caller's token when no timeout was given.
        var effectiveToken = linkedCts?.Token
            ?? localTimeoutCts?.Token
            ?? cancellationToken;

        // The response is sent with ResponseHeadersRead, so its body is still unread here; the
        // using keeps it alive until ReadResponseAsync has consumed it.
        using var response = await SendAsync(relativeUrl, request, effectiveToken).ConfigureAwait(false);
        return await ReadResponseAsync<TResponse>(response, effectiveToken).ConfigureAwait(false);
    }

    private async Task<HttpResponseMessage> SendAsync<TRequest>(
        string relativeUrl,
        TRequest request,
        CancellationToken cancellationToken)
    {
        // Serialized once, and the same string is reused by every attempt of the retry loop.
        var payload = JsonSerializer.Serialize(request, JsonOptions);
        return await SendWithRetriesAsync(
            expectContinue => SendOnceAsync(relativeUrl, payload, expectContinue, cancellationToken),
            cancellationToken).ConfigureAwait(false);
    }

    private Task<HttpResponseMessage> SendOnceAsync(
        string relativeUrl,
        string payload,
        bool expectContinue,
        CancellationToken cancellationToken)
    {
        // A new message is built on each attempt because HttpClient refuses to send the same
        // HttpRequestMessage twice.
        var req = new HttpRequestMessage(HttpMethod.Post, BuildRequestUri(relativeUrl))
        {
            Content = new StringContent(payload, Encoding.UTF8, "application/json")
        };
        req.Headers.ExpectContinue = expectContinue;

        ApplyAuthHeaders(req);

        return _client.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
    }

    public async Task<TResponse> PostMultipartAsync<TResponse>(
        string relativeUrl,
        IEnumerable<KeyValuePair<string, string>> fields,
        string fileFieldName,
        byte[] fileBytes,
        string fileName,
        string contentType,
        TimeSpan? timeout = null,
        CancellationToken cancellationToken = default)
    {
        using var localTimeoutCts = timeout.HasValue
            ? new CancellationTokenSource(timeout.Value)
            : null;
        using var linkedCts = localTimeoutCts is not null && cancellationToken.CanBeCanceled
            ? CancellationTokenSource.CreateLinkedTokenSource(localTimeoutCts.Token, cancellationToken)
            : null;
        var effectiveToken = linkedCts?.Token
            ?? localTimeoutCts?.Token
            ?? cancellationToken;

        using var response = await SendMultipartAsync(
            relativeUrl,
            fields,
            fileFieldName,
            fileBytes,
            fileName,
            contentType,
            effectiveToken).ConfigureAwait(false);

        return await ReadResponseAsync<TResponse>(response, effectiveToken).ConfigureAwait(false);
    }

    private async Task<HttpResponseMessage> SendMultipartAsync(
        string relativeUrl,
        IEnumerable<KeyValuePair<string, string>> fields,
        string fileFieldName,
        byte[] fileBytes,
        string fileName,
        string contentType,
        CancellationToken cancellationToken)
    {
        // Multipart uploads always start without Expect: 100-continue, whatever the configuration
        // says.
        return await SendWithRetriesAsync(
            expectContinue => SendMultipartOnceAsync(
                relativeUrl,
                fields,
                fileFieldName,
                fileBytes,
                fileName,
                contentType,
                expectContinue,
                cancellationToken),
            cancellationToken,
            initialExpectContinue: false).ConfigureAwait(false);
    }

    /// <summary>
    /// Loops until a response is final and returns it undisposed; every discarded response is
    /// disposed first. The caller owns the returned response.
    /// </summary>
    private async Task<HttpResponseMessage> SendWithRetriesAsync(
        Func<bool, Task<HttpResponseMessage>> send,
        CancellationToken cancellationToken,
        bool? initialExpectContinue = null)
    {
        var expectContinue = initialExpectContinue ?? _expectContinue;
        var attempt = 1;

        while (true)
        {
            var response = await send(expectContinue).ConfigureAwait(false);
            // A 417 to an Expect: 100-continue request is resent at once without the header and
            // with no delay, but it still uses up one attempt number.
            if (response.StatusCode == HttpStatusCode.ExpectationFailed && expectContinue)
            {
                response.Dispose();
                expectContinue = false;
                attempt++;
                continue;
            }

            // Trace for a server that always returns 503: attempt 1 waits 250 ms, attempt 2 waits
            // 750 ms, attempt 3 waits 1500 ms, and the 503 from attempt 4 is returned.
            if (!ShouldRetryResponse(response.StatusCode) || attempt >= MaxHttpAttempts)
            {
                return response;
            }

            response.Dispose();
            // Cancellation or the per-call timeout during this wait ends the loop with an
            // OperationCanceledException instead of a response.
            await Task.Delay(GetRetryDelay(attempt), cancellationToken).ConfigureAwait(false);
            attempt++;
        }
    }

    private static TimeSpan GetRetryDelay(int attempt)
    {
        // Attempt 1 maps to 250 ms and attempt 3 to 1500 ms; higher attempts reuse the last delay.
        var retryIndex = Math.Clamp(attempt - 1, 0, RetryDelays.Length - 1);
        return RetryDelays[retryIndex];
    }

    private static bool ShouldRetryResponse(HttpStatusCode statusCode)
    {
        // Retried statuses are 404, 408, 429 and every code from 500 upward, such as 502 or 504;
        // all other statuses, including 417 without the header, are final.
        return statusCode is
            HttpStatusCode.NotFound or       // 404
            HttpStatusCode.RequestTimeout or  // 408
            (HttpStatusCode)429 or         // 429
            >= HttpStatusCode.InternalServerError; // 500+
    }

    private async Task<HttpResponseMessage> SendMultipartOnceAsync(
        string relativeUrl,
        IEnumerable<KeyValuePair<string, string>> fields,
        string fileFieldName,
        byte[] fileBytes,
        string fileName,
        string contentType,
        bool expectContinue,
        CancellationToken cancellationToken)
    {
        // Disposing the request after sending also disposes its multipart content. The fields
        // sequence is enumerated again on every attempt.
        using var request = CreateMultipartRequest(
            relativeUrl,
            fields,
            fileFieldName,
            fileBytes,
            fileName,
            contentType,
            expectContinue);

        return await _client.SendAsync(
            request,
            HttpCompletionOption.ResponseHeadersRead,
            cancellationToken).ConfigureAwait(false);
    }

    private HttpRequestMessage CreateMultipartRequest(
        string relativeUrl,
        IEnumerable<KeyValuePair<string, string>> fields,
        string fileFieldName,
        byte[] fileBytes,
        string fileName,
        string contentType,
        bool expectContinue)
    {
        var multipart = new MultipartFormDataContent();

        foreach (var field in fields)
        {
            // A null field value is sent as an empty text part under its key rather than being
            // skipped.
            multipart.Add(new StringContent(field.Value ?? string.Empty, Encoding.UTF8), field.Key);
        }

        var fileContent = new ByteArrayContent(fileBytes);
        fileContent.Headers.ContentType = new MediaTypeHeaderValue(contentType);
        // The file part gets its own content type, with the given field name and file name in its
        // Content-Disposition.
        multipart.Add(fileContent, fileFieldName, fileName);

        var request = new HttpRequestMessage(HttpMethod.Post, BuildRequestUri(relativeUrl))
        {
            Content = multipart
        };
        request.Headers.ExpectContinue = expectContinue;
        ApplyAuthHeaders(request);
        return request;
    }

    private void ApplyAuthHeaders(HttpRequestMessage request)
    {
        // Headers are added only when absent, so a header already set on the request is not
        // overwritten.
        if (!string.IsNullOrWhiteSpace(_apiKey) && !request.Headers.Contains("X-Api-Key"))
        {
            request.Headers.Add("X-Api-Key", _apiKey);
        }

        if (!string.IsNullOrWhiteSpace(_basicAuthHeader) && request.Headers.Authorization is null)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", _basicAuthHeader);
        }
    }

    private static string? BuildBasicAuthHeader(HostingClientConfiguration configuration)
    {
        if (string.IsNullOrWhiteSpace(configuration.ProducerUserEMailAddress)
            || string.IsNullOrWhiteSpace(configuration.ProducerUserPassword))
        {
            return null;
        }

        // Basic scheme payload: user and password joined by a colon, UTF-8 encoded, then Base64.
        var raw = $"{configuration.ProducerUserEMailAddress}:{configuration.ProducerUserPassword}";
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(raw));
    }

    private async Task<TResponse> ReadResponseAsync<TResponse>(
        HttpResponseMessage response,
        CancellationToken cancellationToken)
    {
        // ThrowForErrorAsync always throws, so the code below only runs for 2xx responses.
        if (!response.IsSuccessStatusCode)
        {
            await ThrowForErrorAsync(response, cancellationToken).ConfigureAwait(false);
        }

        var responseText = await response.Content
            .ReadAsStringAsync(cancellationToken)
            .ConfigureAwait(false);

        // An empty or whitespace-only success body is treated as an error, not as a default value.
        if (string.IsNullOrWhiteSpace(responseText))
        {
            throw new HostingServiceException(
                "Leere Antwort vom Server.",
                response.StatusCode);
        }

        try
        {
            // A body of literal JSON null deserializes to null and is reported through the same
            // exception as malformed JSON.
            var parsed = JsonSerializer.Deserialize<TResponse>(responseText, JsonOptions);
            return parsed ?? throw new HostingServiceException(
                "Antwort konnte nicht gelesen werden.",
                response.StatusCode);
        }
        catch (JsonException ex)
        {
            throw new HostingServiceException(
                "Antwort konnte nicht gelesen werden.",
                response.StatusCode,
                innerException: ex);
        }
    }

    private static async Task ThrowForErrorAsync(
        HttpResponseMessage response,
        CancellationToken cancellationToken)
    {
        var responseText = await response.Content
            .ReadAsStringAsync(cancellationToken)
            .ConfigureAwait(false);

        // The body is read in full before the message and code are extracted from it.
        var message = ExtractErrorMessage(responseText);
        if (string.IsNullOrWhiteSpace(message))
        {
            // Used when the body yields no message, for example an empty 502 body, giving the
            // status reason phrase or a fixed text.
            message = response.ReasonPhrase ?? "Serverfehler.";
        }

        var code = ExtractErrorCode(responseText);
        throw new HostingServiceException(
            message,
            response.StatusCode,
            errorCode: code);
    }

    private static string? ExtractErrorCode(string responseText)
    {
        try
        {
            // Looks for a string "code" first, then "Code". Numeric codes, non-object roots and
            // bodies that are not JSON all give null.
            using var document = JsonDocument.Parse(responseText);
            if (document.RootElement.ValueKind == JsonValueKind.Object
                && (TryGetStringProperty(document.RootElement, "code", out var code)
                    || TryGetStringProperty(document.RootElement, "Code", out code)))
            {
                return code;
            }
        }
        catch (JsonException)
        {
        }

        return null;
    }

    /// <summary>
    /// Order: a JSON string root; then message/Message; then detail, with title in front when
    /// present; then title alone; otherwise the HTML or plain-text fallback.
    /// </summary>
    internal static string ExtractErrorMessage(string responseText)
    {
        if (string.IsNullOrWhiteSpace(responseText))
        {
            return string.Empty;
        }

        try
        {
            using var document = JsonDocument.Parse(responseText);
            var root = document.RootElement;

            if (root.ValueKind == JsonValueKind.String)
            {
                // A JSON string root is returned as is, without cleanup or the 800-character cut.
                return root.GetString() ?? responseText;
            }

            if (root.ValueKind == JsonValueKind.Object)
            {
                if (TryGetStringProperty(root, "message", out var message)
                    || TryGetStringProperty(root, "Message", out message))
                {
                    return message ?? string.Empty;
                }

                // Example: {"title":"Bad Request","detail":"Missing name"} yields "Bad Request:
                // Missing name"; a title alone yields just the title.
                var title = TryGetStringProperty(root, "title", out var titleValue)
                    ? titleValue
                    : null;
                var detail = TryGetStringProperty(root, "detail", out var detailValue)
                    ? detailValue
                    : null;
                if (!string.IsNullOrWhiteSpace(detail))
                {
                    return !string.IsNullOrWhiteSpace(title) ? $"{title}: {detail}" : detail;
                }

                if (!string.IsNullOrWhiteSpace(title))
                {
                    return title;
                }
            }
        }
        catch (JsonException)
        {
        }

        // Reached for bodies that are not JSON and for JSON arrays, numbers or objects without the
        // known properties.
        return ExtractReadableServerText(responseText);
    }

    private static string ExtractReadableServerText(string responseText)
    {
        var htmlMessage = ExtractHtmlErrorMessage(responseText);
        if (!string.IsNullOrWhiteSpace(htmlMessage))
        {
            return htmlMessage;
        }

        return CleanServerText(responseText);
    }

    private static string ExtractHtmlErrorMessage(string responseText)
    {
        if (!LooksLikeHtml(responseText))
        {
            return string.Empty;
        }

        var parts = new List<string>();
        // Example: title "404 Not Found", h1 "Not Found", p "File missing" gives "404 Not Found:
        // File missing", because the h1 text is already inside the title.
        AddMessagePart(parts, ExtractHtmlElementText(responseText, "title"));
        AddMessagePart(parts, ExtractHtmlElementText(responseText, "h1"));
        AddMessagePart(parts, ExtractHtmlElementText(responseText, "p"));

        if (parts.Count > 0)
        {
            return string.Join(": ", parts);
        }

        // When none of the three elements has text, all tags are stripped and the remaining page
        // text is used, still capped by CleanServerText.
        var fallback = StripHtmlTags(responseText);
        return CleanServerText(fallback);
    }

    private static bool LooksLikeHtml(string responseText)
    {
        // Any tag-like "<name ...>" counts, so XML bodies also take the HTML path.
        return Regex.IsMatch(
            responseText,
            @"<!doctype\s+html|<html\b|<body\b|</?[a-z][a-z0-9:-]*\b[^>]*>",
            RegexOptions.IgnoreCase);
    }

    private static string ExtractHtmlElementText(string html, string tagName)
    {
        // Only the first element of that tag is used. The \b after the name keeps "p" from
        // matching "<pre>", and Singleline lets the text span lines.
        var match = Regex.Match(
            html,
            $@"<{tagName}\b[^>]*>(.*?)</{tagName}>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        return match.Success ? CleanServerText(StripHtmlTags(match.Groups[1].Value)) : string.Empty;
    }

    private static string StripHtmlTags(string text)
    {
        // Script and style blocks are removed with their contents so that code and CSS do not end
        // up in the message.
        var withoutScripts = Regex.Replace(
            text,
            @"<(script|style)\b[^>]*>.*?</\1>",
            " ",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        return Regex.Replace(withoutScripts, @"<[^>]+>", " ");
    }

    private static void AddMessagePart(List<string> parts, string text)
    {
        var cleaned = CleanServerText(text);
        if (string.IsNullOrWhiteSpace(cleaned))
        {
            return;
        }

        // Text equal to, or contained in, an earlier part is dropped, ignoring case.
        if (parts.Any(part =>
            string.Equals(part, cleaned, StringComparison.OrdinalIgnoreCase)
            || part.Contains(cleaned, StringComparison.OrdinalIgnoreCase)))
        {
            return;
        }

        parts.Add(cleaned);
    }

    private static string CleanServerText(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return string.Empty;
        }

        // Entities are decoded before whitespace is collapsed so that &nbsp; becomes a plain
        // space. Output over 800 chars is cut at 800, trailing spaces trimmed, and "..." added.
        var decoded = WebUtility.HtmlDecode(text).Replace('\u00A0', ' ');
        // \s+ also matches tabs and newlines, so multi-line page text becomes a single line.
        var normalized = Regex.Replace(decoded, @"\s+", " ").Trim();
        if (normalized.Length <= MaxErrorMessageLength)
        {
            return normalized;
        }

        return normalized[..MaxErrorMessageLength].TrimEnd() + "...";
    }

    private static bool TryGetStringProperty(JsonElement element, string name, out string? value)
    {
        // value can end as an empty string when false is returned, so callers read it only after a
        // true result.
        value = null;
        return element.TryGetProperty(name, out var property)
            && property.ValueKind == JsonValueKind.String
            && !string.IsNullOrEmpty(value = property.GetString());
    }

    private static Uri BuildBaseUri(Uri? configured)
    {
        var fallback = new Uri("https://hostingupload.example/17.2/v1.0/hosting-communication/");
        if (configured is null)
        {
            return fallback;
        }

        if (configured.AbsoluteUri.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
        {
            return EnsureTrailingSlash(new Uri(new Uri(configured, "."), "v1.0/hosting-communication/"));
        }

        return EnsureTrailingSlash(configured);
    }

    private Uri BuildRequestUri(string relativeUrl)
    {
        // A blank relative URL posts to the base address itself.
        if (string.IsNullOrWhiteSpace(relativeUrl))
        {
            return _baseUri;
        }

        // Standard Uri resolution applies: a path starting with "/" resolves from the host root,
        // and an absolute URL replaces the base entirely.
        return new Uri(_baseUri, relativeUrl);
    }

    private static Uri EnsureTrailingSlash(Uri uri)
    {
        var absolute = uri.AbsoluteUri;
        return absolute.EndsWith("/", StringComparison.Ordinal) ? uri : new Uri(absolute + "/");
    }
}
