/*
 * Anonymous, CORS-open endpoint that lets page JavaScript send a message to the desktop host and
 * get a value back. The posted message and data are logged, then forwarded to the handler
 * registered on the main form's communication context. The handler's result is returned as a 200
 * response. If no handler can be found, the endpoint returns 400 with the reason.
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
using AllowAnonymousAttribute = Microsoft.AspNetCore.Authorization.AllowAnonymousAttribute;
using NorvoFen.CommonInterfaces;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Controller;

[ApiController, AllowAnonymous, Route("api/v1.0/NonVisualCommunication"), EnableCors("CorsAllowAll")]
public sealed class NonVisualCommunicationApiController : ControllerBase
{
  /// <summary>
  /// Request body: Message is the message name, and Data is arbitrary JSON that is passed through
  /// to the handler untouched.
  /// </summary>
  [DebuggerDisplay("{Message}")]
  public sealed class InlineEditingCommunicationApiModel
  {
    public string Message { get; set; }
    public object Data { get; set; }
  }

  [EnableCors("CorsAllowAll")]
  public async Task<IActionResult> Post([FromBody] InlineEditingCommunicationApiModel model)
  {
    return await DoCallExceptionWrapped(async () =>
      {
        // The data is logged as indented JSON. A null body is tolerated here, because the
        // null-conditional accesses log empty values.
        LogAndTraceHelper.LogInfo(
          $"[{nameof(NonVisualCommunicationApiController)}] Received Web API message '{model?.Message}' " +
          $"from JavaScript: '{
            JsonConvert.SerializeObject(
              model?.Data, Formatting.Indented)}'.");
        // The handler is looked up on every request. It is null when there is no application
        // context, no main form, or no registered handler.
        Func<string, object, Task<object>> call =
          MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNonVisualCommunicationWebApiCall;
        if (call == null)
        {
          LogAndTraceHelper.LogWarn(
            $"[{
              nameof(NonVisualCommunicationApiController)}] No MainFormContext." +
            $"{nameof(MainFormContext.Communication.OnNonVisualCommunicationWebApiCall)} set.");
          // A missing handler yields a 400 response rather than an exception, so the wrapper logs
          // nothing for this case.
          return BadRequest($"No MainFormContext." +
                            $"{nameof(MainFormContext.Communication.OnNonVisualCommunicationWebApiCall)} set.");
        }
        // A null message becomes an empty string. The handler's returned object is serialized as
        // the 200 response body.
        return Ok(await call(model?.Message ?? string.Empty, model?.Data));
      });
  }
}
