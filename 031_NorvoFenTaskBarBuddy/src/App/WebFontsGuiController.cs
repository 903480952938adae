/*
 * Serves as the single backend-server caller for web fonts and also exposes the font list.
 * CallServer reads a "cmd" entry from key/value tuples and builds a REST API manager that uses the
 * current web proxy. It returns one "content" tuple holding either the fonts JSON text or
 * downloaded file bytes. Unknown or missing commands throw. The font list comes from a business
 * controller that is created on first use and is given this same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

namespace NorvoFen.TaskBarBuddy.App;

/// <summary>
///     For guiding Web Fonts through the process of selection and download
/// </summary>
internal sealed class WebFontsGuiController
    : IBackendServerCaller,
        IWebFontsProvider
{

#region Singleton

    /// <summary>
    /// Lazy&lt;T&gt; defaults to thread-safe initialization, so concurrent first reads of Instance
    /// still create only one controller.
    /// </summary>
    private static readonly Lazy<WebFontsGuiController> LazyInstance
        = new(() => new WebFontsGuiController());

    public static WebFontsGuiController Instance
        => LazyInstance.Value;

#endregion Singleton

#region IBackendServerCaller implementations

    /// <summary>
    /// Key names like "cmd" match regardless of case and the first match wins, but the command
    /// value itself must match a case label exactly. A null or absent command reaches the exception
    /// below.
    /// </summary>
    IEnumerable<Tuple<string, object>> IBackendServerCaller.CallServer(
        IEnumerable<Tuple<string, object>> information,
        bool allowOffline)
    {
        // Make sure we're having a list at hand
        var info = information?.ToList() ?? new List<Tuple<string, object>>();

        // Which command is requested?
        var cmd = info
            .FirstOrDefault(i => "cmd".Equals(i.Item1, StringComparison.OrdinalIgnoreCase))
            ?.Item2?
            .ToString();

        // What APIs do we need?
        var webFonts = new WebFontsRestApiManager(new()
        {
            Proxy = WebServiceManager.Current.WebProxy,
        });

        // Input varies, we create the respective requests in here
        switch (cmd)
        {
            // Only the DataContent
            case "getWebFontsJson":
                // A null Content becomes an empty string, so callers always receive a string under
                // "content".
                return new[]
                {
                    new Tuple<string, object>(
                        "content",
                        webFonts.GetJsonSync().Content ?? string.Empty)
                };

            // Now with Binary input
            case "downloadFile":
                // Absent "url" or "userAgent" entries pass null into the request. Null Content
                // becomes an empty byte array.
                return new[]
                {
                    new Tuple<string, object>(
                        "content",
                        webFonts.DownloadFileSync(new()
                            {
                                Url = info
                                    .FirstOrDefault(i => "url".Equals(i.Item1, StringComparison.OrdinalIgnoreCase))
                                    ?.Item2?
                                    .ToString(),
                                UserAgent = info
                                    .FirstOrDefault(i => "userAgent".Equals(i.Item1, StringComparison.OrdinalIgnoreCase))
                                    ?.Item2?.ToString(),
                            })
                            .Content
                        ?? [])
                };
        }

        // Anything else
        throw new InvalidOperationException ($"Unknown web-fonts command '{cmd}'.");
    }

    byte[] IBackendServerCaller.DirectDownloadData(string url, string userAgent)
    {
        using var wc = WebServiceManager.Current.NewWebClient();
        // The using declaration disposes the web client when the method returns, including when
        // DownloadData throws.
        LogAndTraceHelper.LogInfo($"Downloading from URL „{url}“.");

        // The header is added before DownloadData, so the request carries the given user agent.
        wc.Headers.Add("user-agent", userAgent);
        return wc.DownloadData(url);
    }

    /// <summary>
    /// Reports online unconditionally.
    /// </summary>
    bool IBackendServerCaller.IsOnline
        => true;

#endregion IBackendServerCaller implementations

#region IWebFontsProvider implementations

    // Hide the controller here
    private WebFontsBusinessController? _wfc;
    /// <summary>
    /// The business controller is built on first access and receives this instance, which
    /// implements IBackendServerCaller, as one of its arguments.
    /// </summary>
    private WebFontsBusinessController wfc
        => _wfc ??= new (
            new AdditionalClientSettingsEnvironment(),
            TaskBarBuddyHost.Current,
            this);

    /// <summary>
    /// Every read delegates to the business controller, so the first read also constructs it.
    /// </summary>
    public IEnumerable<NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google.GoogleFontModel> AllFonts
        => wfc.AllFonts;

#endregion IWebFontsProvider implementations
}
