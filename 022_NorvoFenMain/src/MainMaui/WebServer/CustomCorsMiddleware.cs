/*
 * Adds CORS response headers to every request that passes through it, then hands the request on
 * unchanged. The headers are added in a callback that runs just before the response starts, not
 * when the request arrives. The origin is echoed back only when
 * `InternalWebServerHost.IsAppOrigin` accepts it.
 */
using Microsoft.AspNetCore.Http;

namespace NorvoFen.Main.MainMaui.WebServer;

using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeWebServer.ExtendedWebServer;

public sealed class CustomCorsMiddleware
{
	private readonly RequestDelegate _next;

	public CustomCorsMiddleware(RequestDelegate next)
	{
		_next = next;
	}

	public async Task InvokeAsync(HttpContext context)
	{
		// Setze die Header schon während der Antwortvorbereitung
		context.Response.OnStarting(() =>
									{
										// The callback runs after the rest of the pipeline, so it
										// sees the final request headers. An empty origin string
										// is passed to `IsAppOrigin` like any other value.
										var origin = context.Request.Headers.Origin.ToString();
										if (global::NorvoFen.Main.InternalWebServer.InternalWebServerHost.IsAppOrigin(origin))
											checkAppendHeader(context.Response.Headers, "Access-Control-Allow-Origin", origin);
										checkAppendHeader(context.Response.Headers, "Access-Control-Allow-Methods", "GET, POST, PUT, DELETE, OPTIONS");
										checkAppendHeader(context.Response.Headers, "Access-Control-Allow-Headers", "Content-Type");
										return Task.CompletedTask;
									});

		await _next(context);
	}

	/// <summary>
	/// Adds a header only when it is absent. This way, values already set further down the
	/// pipeline, such as by the CORS policy or a controller, win over these defaults.
	/// </summary>
	private static void checkAppendHeader(IHeaderDictionary headers, string key, string value)
	{
		if (!headers.ContainsKey(key))
			headers.Append(key, value);
	}
}
