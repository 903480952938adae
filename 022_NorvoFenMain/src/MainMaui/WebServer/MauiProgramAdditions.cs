/*
 * Hosts an in-process Kestrel web server on a free loopback port and pings its status endpoint
 * once, from a second background task. `startWebServer` blocks inside `Run`, so `StartApplication`
 * starts it with `Task.Run` and returns immediately. `_isRunning` and `_app` are shared between
 * the server task and `StopApplication`. They are set just before `Run`, so calling
 * `StopApplication` before the server task reaches that point does nothing.
 */
using System;
using System.Net.Http;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.MainMaui.WebServer;

using global::NorvoFen.RuntimeWebServer.ExtendedWebServer;
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using System.Reflection;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

public static class MauiProgramAdditions
{
	private static bool _isRunning = false;
	private static IWebHost _app = null;

	private const string LocalWebServerHost = "127.0.0.1";
	private static int LocalWebServerPort { get; set; }
	public static string LocalWebServerUrl => $"http://{LocalWebServerHost}:{LocalWebServerPort}";

	public const string CorsAllowAll = "CorsAllowAll";

	public static void StartApplication()
	{
		LogAndTraceHelper.LogInfo($"Starte '{nameof(MauiProgramAdditions)}.{nameof(StartApplication)}()'.");

		// The port must be set before the first read of `LocalWebServerUrl`, because the URL is
		// rebuilt from the port on every access.
		LocalWebServerPort = FreePortDetector.GetFreePort();

		LogAndTraceHelper.LogInfo($"Beginne mit dem Starten von Kestrel-Webserver in Task.Run()-Background-Thread an '{LocalWebServerUrl}'.");
		// If startup fails, the exception is logged and rethrown inside a discarded task.
		// `StartApplication` has already returned, so the caller does not see it.
		_ = Task.Run(() =>
							{
								try
								{
									startWebServer();
								}
								catch (Exception ex)
								{
									LogAndTraceHelper.LogError(ex, $"Fehler beim Starten des Kestrel-Webserver an '{LocalWebServerUrl}'.");
									throw;
								}
							});

		LogAndTraceHelper.LogInfo($"Beginne mit dem Aufrufen der Status-URL '{LocalWebServerUrl}/api/v1.0/Status'.");
		_ = Task.Run(async () =>
								{
									// A fixed 1000 ms wait gives the server time to bind. Nothing
									// checks that it is up, so an early request simply fails into
									// the catch below.
									await Task.Delay(1000);

									try
									{
										using var client = new HttpClient();
										var statusUrl = $"{LocalWebServerUrl}/api/v1.0/Status";
										await ZspSimpleFileAccessProtector.Protect(async () =>
																						  {
																							  LogAndTraceHelper.LogInfo(
																								  $"[{nameof(MauiProgramAdditions)}] Rufe Status-API an URL '{statusUrl}' auf.");
																							  // The response is discarded and its status code is
																							  // never checked. Only exceptions, such as a refused
																							  // connection, reach the catch.
																							  _ = await client.GetAsync(statusUrl);
																							  LogAndTraceHelper.LogInfo(
																								  $"[{nameof(MauiProgramAdditions)}] Erfolgreich Status-API an URL '{statusUrl}' aufgerufen.");
																						  });
									}
									catch (Exception ex)
									{
										LogAndTraceHelper.LogError(ex,
											 $"[{nameof(MauiProgramAdditions)}] Error calling status API: '{ex.Message}'.");
									}
								});
	}

	public static void StopApplication()
	{
		// Returns early when the server never reached `Run` or was already stopped, so repeated
		// calls are harmless.
		if (_isRunning == false)
			return;

		LogAndTraceHelper.LogInfo($"Beginne '{nameof(StopApplication)}()'.");

		_isRunning = false;

		// `_app` is cleared before stopping, so a second call cannot stop the same host twice.
		var app = _app;
		_app = null;

		if (app != null)
			_ = app.StopAsync();
	}

	private static void startWebServer()
	{
		LogAndTraceHelper.LogInfo($"Starte Kestrel-Webserver an '{LocalWebServerUrl}' im Thread '{Thread.CurrentThread.Name}', #{Thread.CurrentThread.ManagedThreadId}.");

		// The directory of the executing assembly serves as the content root and as the parent of
		// `wwwroot`.
		var baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

		var hostBuilder = WebHost.CreateDefaultBuilder();
		// Listening on the parsed loopback address accepts connections only from the local
		// machine.
		var app = hostBuilder.UseKestrel(options =>
												  {
													  // Hier explizit den Port und die IP-Adresse festlegen
													  options.Listen(System.Net.IPAddress.Parse(LocalWebServerHost), LocalWebServerPort);
												  })
							 .UseContentRoot(baseDirectory)
							 .UseWebRoot(Path.Combine(baseDirectory, "wwwroot"))
							 .ConfigureServices(services =>
															  {
																  services.AddCors(options =>
																							  {
																								  options.AddPolicy(CorsAllowAll,
																													  policy =>
																													  {
																														  // The policy uses the same origin check as
																														  // `CustomCorsMiddleware`, so both add headers for
																														  // the same origins.
																														  _ = policy.SetIsOriginAllowed(global::NorvoFen.Main.InternalWebServer.InternalWebServerHost.IsAppOrigin)
																														   .AllowAnyHeader()
																														   .AllowAnyMethod();
																													  });
																							  });

																  _ = services.AddControllers()
																		.AddNewtonsoftJson();

																  _ = services.AddMvcCore()
																		.AddRazorViewEngine()
																		.AddRazorRuntimeCompilation();

																  _ = services.AddRazorPages();

																  _ = services.AddServerSideBlazor();
															  })
							 .Configure(applicationBuilder =>
														   {
															   // This middleware is registered first, so every
															   // request passes through it, including static files
															   // and errors.
															   _ = applicationBuilder.UseMiddleware<CustomCorsMiddleware>();

															   _ = applicationBuilder.UseExceptionHandler(errorApp =>
																												{
																													errorApp.Run(async context =>
																																		{
																																			// Failures become a 500 plain-text response
																																			// containing the message and the full exception
																																			// text. `ex` may be null when the feature is
																																			// missing, hence the null-conditional accesses.
																																			context.Response.StatusCode = 500;
																																			context.Response
																																				.ContentType = "text/plain";

																																			var exceptionHandlerPathFeature = context
																																				.Features
																																				.Get<IExceptionHandlerPathFeature>();

																																			var ex = exceptionHandlerPathFeature?.Error;

																																			LogAndTraceHelper.LogError(ex, "Ein unerwarteter Fehler ist aufgetreten.");

																																			await context.Response
																																				.WriteAsync(
																																					$"Ein interner Serverfehler ist aufgetreten:\r\n\r\n{ex?.Message}\r\n\r\n{ex}");
																																		});
																												});

															   // An empty `RequestPath` serves `wwwroot` at the
															   // site root. For example, `wwwroot/app.css` is
															   // served as `/app.css`.
															   _ = applicationBuilder.UseStaticFiles(new StaticFileOptions
																											  {
																												  FileProvider =
																													  new PhysicalFileProvider(Path
																														   .Combine(baseDirectory,
																																"wwwroot")),
																												  RequestPath = ""
																											  });

															   _ = applicationBuilder.UseRouting();

															   // `UseCors` sits between `UseRouting` and
															   // `UseEndpoints` so that the endpoint CORS metadata
															   // below applies.
															   _ = applicationBuilder.UseCors(CorsAllowAll);

															   _ = applicationBuilder.UseAuthorization();
															   _ = applicationBuilder.UseEndpoints(endpoints =>
																											{
																												_ = endpoints.MapBlazorHub();
																												_ = endpoints.MapControllers()
																														.RequireCors(CorsAllowAll);
																												// Paths with missing segments fall back to
																												// `Home/Index`. For example, `/` routes to
																												// `HomeController.Index` with no id.
																												_ = endpoints.MapControllerRoute(
																													"default",
																													"{controller=Home}/{action=Index}/{id?}");
																											});
														   })
							 .Build();

		LogAndTraceHelper.LogInfo($"Kestrel-Webserver wird JETZT gestartet via app.Run()-Aufruf.");

		// Both fields are set before `Run` because `Run` blocks until the host shuts down.
		_isRunning = true;

		_app = app;

		app.Run();

		// Reached only after the host stops, for example through `StopApplication`.
		LogAndTraceHelper.LogInfo($"app.Run() beendet und somit Kestrel-Webserver beendet.");
	}
}
