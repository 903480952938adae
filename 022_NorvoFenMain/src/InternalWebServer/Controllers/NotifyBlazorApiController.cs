/*
 * Accepts POST api/v1.0/NotifyBlazor from page JavaScript, logs the message and its Data as
 * indented JSON, and forwards both to the main form's OnNotifyBlazorWebApiCall handler. Unlike the
 * non-visual endpoint, this handler returns no value, so success is a bare 200 with no body. The
 * handler is fetched through MainHost on every request; if the application context, main form or
 * handler is missing the call ends with 400, and handler exceptions go through the base wrapper's
 * log-and-rethrow.
 */
using System.Diagnostics;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

using Newtonsoft.Json;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.InternalWebServer.Controllers.Base;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.InternalWebServer.Controllers
{
   [ApiController]
   [AllowAnonymous]
   [Route("api/v1.0/NotifyBlazor")]
   [EnableCors(InternalWebServerHost.CorsAllowAll)]
   public sealed class NotifyBlazorApiController : ApiControllerBase
   {
      [DebuggerDisplay("{" + nameof(Message) + "}")]
      public sealed class NotifyBlazorApiModel
      {
         public string Message { get; set; }
         public object Data { get; set; }
      }

      [HttpPost("")]
      [EnableCors(InternalWebServerHost.CorsAllowAll)]
      public async Task<IActionResult> Post([FromBody] NotifyBlazorApiModel model)
      {
         var result = await DoCallExceptionWrapped<IActionResult>(async () =>
         {
            LogAndTraceHelper.LogInfo($$$"""[{{{nameof(NotifyBlazorApiController)}}}] Received Web API message '{{{model?.Message}}}' """ +
               $$$"""from JavaScript: '{{{JsonConvert.SerializeObject(model?.Data, Newtonsoft.Json.Formatting.Indented)}}}'.""");

            // Typed explicitly; the third parameter takes an
            // AlternativeNotifyInlineEditingScriptDelegate, which this endpoint always passes as
            // null.
            Func<string, object, AlternativeNotifyInlineEditingScriptDelegate, Task> communicationFunc =
               MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNotifyBlazorWebApiCall;
            if (communicationFunc is null)
            {
               LogAndTraceHelper.LogWarn($"[{nameof(NotifyBlazorApiController)}] No {nameof(MainFormContext)}.{nameof(MainFormContext.Communication.OnNotifyBlazorWebApiCall)} set.");
               return BadRequest($"No {nameof(MainFormContext)}.{nameof(MainFormContext.Communication.OnNotifyBlazorWebApiCall)} set.");
            }

            // A missing body gives an empty message and null data instead of failing.
            await communicationFunc(model?.Message ?? string.Empty, model?.Data, null);
            return Ok();
         });

         return result;
      }
   }
}
