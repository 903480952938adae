/*
 * Runs an in-process Kestrel server on the loopback address at a port chosen at startup.
 * StartApplication fixes the port, starts StartWebServer on a background task, where it blocks in
 * Run, and a second later calls the status URL once. StartWebServer and StopApplication share
 * _isRunning and _app: both are set only just before Run, so a stop requested earlier does
 * nothing. The CORS policy lets only origins accepted by IsAppOrigin read responses.
 */
using MimeMapping;

using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Rewrite;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeWebServer.ExtendedWebServer;

namespace NorvoFen.Main.InternalWebServer
{
   public static class InternalWebServerHost
   {
      #region Fields

      /// <summary>
      /// Set by StartWebServer just before Run and cleared by StopApplication; guards against
      /// stopping twice.
      /// </summary>
      private static bool _isRunning;
      /// <summary>
      /// The built host, kept so StopApplication can stop it from another thread.
      /// </summary>
      private static IWebHost _app;

      #endregion

      #region Constants

      /// <summary>
      /// Policy name shared by AddPolicy, UseCors, RequireCors and the controllers' EnableCors
      /// attributes; all must use this exact string.
      /// </summary>
      public const string CorsAllowAll = "CorsAllowAll";

      /// <summary>
      /// Loopback only, so the server is not reachable from other machines.
      /// </summary>
      private const string LocalWebServerHost = "127.0.0.1";

      /// <summary>The origin of the pages in the main window's web view.</summary>
      private const string BlazorWebViewOrigin = "https://0.0.0.1";

      #endregion


      #region Properties

      private static int LocalWebServerPort { get; set; }

      public static string LocalWebServerUrl => $"http://{LocalWebServerHost}:{LocalWebServerPort}";

      #endregion

      #region Public methods

      /// <summary>
      /// Whether a page of this origin may call the server and read its answers: only the app's own pages,
      /// i.e. those of the main window's web view and those of the preview web server.
      /// </summary>
      public static bool IsAppOrigin(string origin) =>
         string.Equals(origin, BlazorWebViewOrigin, StringComparison.OrdinalIgnoreCase) ||
         string.Equals(origin, MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);

      public static void StartApplication()
      {
         LogAndTraceHelper.LogInfo($"Starte '{nameof(InternalWebServerHost)}.{nameof(StartApplication)}()'.");

         // Fixed before both tasks start, so the server and the status call use the same URL.
         LocalWebServerPort = FreePortDetector.GetFreePort();

         LogAndTraceHelper.LogInfo($"Beginne mit dem Starten von Kestrel-Webserver in Task.Run()-Background-Thread an '{LocalWebServerUrl}'.");
         // The task is discarded; the rethrown exception only faults that task, so the log entry
         // is where a failed start shows.
         _ = Task.Run(() => 
         {
            try
            {
               StartWebServer();
            }
            catch (Exception ex)
            {
               LogAndTraceHelper.LogError(ex, $"Fehler beim Starten des Kestrel-Webserver an '{LocalWebServerUrl}'.");
               throw;
            }
         });

         LogAndTraceHelper.LogInfo($"Beginne mit dem Aufrufen der Status-URL '{LocalWebServerUrl}/api/v1.0/Status'.");
         // Fire-and-forget probe: a single GET after a one-second delay, with no retry; any
         // failure is only logged.
         _ = Task.Run(async () =>
         {
            // NOTE: kleiner zeitlicher Versatz
            await Task.Delay(1000);
            try
            {
               using HttpClient client = new HttpClient();
               string statusUrl = $"{LocalWebServerUrl}/api/v1.0/Status";

               await ZetaShortPaths.ZspSimpleFileAccessProtector.Protect(async () =>
               {
                  LogAndTraceHelper.LogInfo($$"""[{{nameof(InternalWebServerHost)}}] Rufe Status-API an URL '{{statusUrl}}' auf.""");
                  HttpResponseMessage response = await client.GetAsync(statusUrl);
                  LogAndTraceHelper.LogInfo($$"""[{{nameof(InternalWebServerHost)}}] Erfolgreich Status-API an URL '{{statusUrl}}' aufgerufen.""");
               });
            }
            catch (Exception ex)
            {
               LogAndTraceHelper.LogError(ex, $$"""[{{nameof(InternalWebServerHost)}}] Error calling status API: '{{ex.Message}}'.""");
            }
         });
      }

      /// <summary>
      /// Returns without waiting: StopAsync is not awaited, and Run in StartWebServer returns once
      /// the host has stopped.
      /// </summary>
      public static void StopApplication()
      {
         // NOTE: Beende nur, wenn gestartet
         if (!_isRunning) return;

         LogAndTraceHelper.LogInfo($"Beginne '{nameof(StopApplication)}()'.");

         // The flag and _app are cleared before stopping, so a second call returns at the guard.
         _isRunning = false;
         var app = _app;
         _app = null;

         _ = app?.StopAsync();
      }

      #endregion

      #region Private methods

      private static void StartWebServer()
      {
         LogAndTraceHelper.LogInfo($"Starte Kestrel-Webserver an '{LocalWebServerUrl}' im Thread '{Thread.CurrentThread.Name}', #{Thread.CurrentThread.ManagedThreadId}.");

         // Content root and web root follow the assembly's folder, not the process's working
         // directory.
         string baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

         IWebHost builder = WebHost.CreateDefaultBuilder()
            .UseKestrel(options =>
            {
               // Binds only this address and port, matching LocalWebServerUrl.
               options.Listen(System.Net.IPAddress.Parse(LocalWebServerHost), LocalWebServerPort);
            })
            .UseContentRoot(baseDirectory)
            .UseWebRoot(Path.Combine(baseDirectory, "wwwroot"))
            .ConfigureServices(services =>
            {
               services.AddCors(options =>
               {
                  options.AddPolicy(CorsAllowAll, policy =>
                  {
                     // IsAppOrigin is called per request, so the preview server's current URL is
                     // read each time.
                     policy.SetIsOriginAllowed(IsAppOrigin)
                           .AllowAnyHeader()
                           .AllowAnyMethod();
                  });
               });

               // Controllers serialize with Newtonsoft.Json instead of System.Text.Json.
               services.AddControllers().AddNewtonsoftJson();
               services.AddMvcCore().AddRazorViewEngine().AddRazorRuntimeCompilation();
               services.AddRazorPages();
               services.AddServerSideBlazor();
            })
            .Configure(applicationBuilder =>
            {
               // Registered before the exception handler, so exceptions thrown in this middleware
               // are not handled by it.
               applicationBuilder.UseMiddleware<CustomCorsMiddleware>();

               // Any unhandled exception further down becomes a 500 plain-text reply holding the
               // message and the full exception text.
               applicationBuilder.UseExceptionHandler(errorApp =>
               {
                  errorApp.Run(async context =>
                  {
                     context.Response.StatusCode = 500;
                     context.Response.ContentType = "text/plain";

                     var exceptionHandlerPathFeature = context.Features.Get<IExceptionHandlerPathFeature>();
                     var ex = exceptionHandlerPathFeature?.Error;

                     LogAndTraceHelper.LogError(ex, $"Ein unerwarteter Fehler ist aufgetreten.");

                     await context.Response.WriteAsync(
                        $"Ein interner Serverfehler ist aufgetreten:\r\n\r\n{ex?.Message}\r\n\r\n{ex}");
                  });
               });

               // NOTE: index.html
               applicationBuilder.UseStaticFiles(new StaticFileOptions
               {
                  FileProvider = new PhysicalFileProvider(Path.Combine(baseDirectory, "wwwroot")),
                  RequestPath = ""
               });

               // UseCors must stay between UseRouting and UseEndpoints so the endpoint CORS
               // metadata from RequireCors and EnableCors is applied.
               applicationBuilder.UseRouting();
               applicationBuilder.UseCors(CorsAllowAll);
               applicationBuilder.UseAuthorization();
               applicationBuilder.UseEndpoints(endpoints =>
               {
                  endpoints.MapBlazorHub();
                  endpoints.MapControllers().RequireCors(CorsAllowAll);
                  // Conventional route: a bare "/" maps to Home/Index.
                  endpoints.MapControllerRoute(
                  name: "default",
                  pattern: "{controller=Home}/{action=Index}/{id?}");
               });
            })
            .Build();

         LogAndTraceHelper.LogInfo($"Kestrel-Webserver wird JETZT gestartet via app.Run()-Aufruf.");
         // Set only now, right before Run blocks this thread until the host stops.
         _isRunning = true;
         _app = builder;
         builder.Run();
         // Reached after StopApplication's StopAsync ends the host.
         LogAndTraceHelper.LogInfo($"app.Run() beendet und somit Kestrel-Webserver beendet.");
      }

      #endregion
   }
}
