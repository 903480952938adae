/*
 * Anonymous, CORS-open POST endpoint through which page JavaScript notifies the desktop host. The
 * posted message and data are logged, then forwarded to the notification handler on the main
 * form's communication context. Unlike the non-visual endpoint, this handler returns no value, so
 * success is an empty 200 response. If no handler can be found, the endpoint returns 400 with the
 * reason.
 */
using System.Diagnostics;
using NorvoFen.RuntimeBase.Sys;

using FromQueryAttribute = Microsoft.AspNetCore.Mvc.FromQueryAttribute;
using EnableCorsAttribute = Microsoft.AspNetCore.Cors.EnableCorsAttribute;
using ApiControllerAttribute = Microsoft.AspNetCore.Mvc.ApiControllerAttribute;
using RouteAttribute = Microsoft.AspNetCore.Mvc.RouteAttribute;
using FromBodyAttribute = Microsoft.AspNetCore.Mvc.FromBodyAttribute;
using HttpGetAttribute = Microsoft.AspNetCore.Mvc.HttpGetAttribute;
using HttpPostAttribute = Microsoft.AspNetCore.Mvc.HttpPostAttribute;
using NorvoFen.Main.MainMaui.Controller.Base;
using ControllerBase = NorvoFen.Main.MainMaui.Controller.Base.ApiControllerBase;
using ApiControllerBase = NorvoFen.Main.MainMaui.Controller.Base.ApiControllerBase;
using AllowAnonymousAttribute = Microsoft.AspNetCore.Authorization.AllowAnonymousAttribute;
using NorvoFen.CommonInterfaces;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Controller;

[ApiController, AllowAnonymous, Route("api/v1.0/NotifyBlazor"), EnableCors("CorsAllowAll")]
public sealed class NotifyBlazorApiController : ControllerBase
{
  [DebuggerDisplay("{Message}")]
  public sealed class NotifyBlazorApiModel
  {
    public string Message { get; set; }
    public object Data { get; set; }
  }

  [HttpPost(""), EnableCors("CorsAllowAll")]
  public async Task<IActionResult> Post([FromBody] NotifyBlazorApiModel model)
  {
    return await DoCallExceptionWrapped(async () =>
      {
        // Logs the message and the data, serialized as indented JSON. A null body produces empty
        // values instead of an exception.
        LogAndTraceHelper.LogInfo(
          $"[{nameof(NotifyBlazorApiController)}] Received Web API message '{model?.Message}' " +
          $"from JavaScript: '{
            JsonConvert.SerializeObject(
              model?.Data, Formatting.Indented)}'.");
        // Resolved per request. The result is null if the application context, the main form or
        // the handler is missing.
        Func<string, object, Task> call =
          MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNotifyBlazorWebApiCall;
        if (call == null)
        {
          LogAndTraceHelper.LogWarn(
            $"[{
              nameof(NotifyBlazorApiController)}] No MainFormContext." +
            $"{nameof(MainFormContext.Communication.OnNotifyBlazorWebApiCall)} set.");
          return BadRequest($"No MainFormContext." +
                            $"{nameof(MainFormContext.Communication.OnNotifyBlazorWebApiCall)} set.");
        }
        // Awaited before answering, so the 200 is sent only after the handler has finished. A
        // handler exception propagates through the wrapper, which logs it.
        await call(model?.Message ?? string.Empty, model?.Data);
        return Ok();
      });
  }
}
