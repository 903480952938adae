/*
 * Adds CORS response headers to each request that passes through this middleware. It does so from
 * a Response.OnStarting callback registered before the rest of the pipeline runs, so the headers
 * are written just before the response starts, after later handlers have had their chance to set
 * them.
 */
using Microsoft.AspNetCore.Http;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using Microsoft.Extensions.Primitives;

namespace NorvoFen.Main.InternalWebServer;

#nullable enable

/// <summary>
/// Allows access from the app's own pages (see <see cref="InternalWebServerHost.IsAppOrigin"/>) without
/// further CORS restrictions.
/// </summary>
public sealed class CustomCorsMiddleware
{
#pragma warning disable IDE1006
    private RequestDelegate? _next;
#pragma warning restore IDE1006

    public CustomCorsMiddleware(RequestDelegate next)
    {
        this._next = next;
    }

    public async Task InvokeAsync(HttpContext context)
    {
        context.Response.OnStarting(() =>
        {
            string origin = context.Request.Headers.Origin.ToString();
            // The origin is echoed back only for the app's own pages, while the allowed methods
            // and headers are sent whatever the origin.
            if (InternalWebServerHost.IsAppOrigin(origin)) checkAppendHeader(context.Response.Headers, "Access-Control-Allow-Origin", origin);
            checkAppendHeader(context.Response.Headers, "Access-Control-Allow-Methods", "GET, POST, PUT, DELETE, OPTIONS");
            checkAppendHeader(context.Response.Headers, "Access-Control-Allow-Headers", "Content-Type");
            return Task.CompletedTask;
        });

        await this._next!(context);
    }

    private static void checkAppendHeader(IHeaderDictionary headers, string key, string value)
    {
        // A value that a handler further down the pipeline already set is kept, not replaced or
        // duplicated.
        if (!headers.ContainsKey(key)) headers.Append(key, value);
    }
}
