/*
 * Receives messages posted from page JavaScript and hands them to the main form's
 * OnNonVisualCommunicationWebApiCall handler, returning that handler's result as the response
 * body. The request is logged first, with its Data serialized as indented JSON. The handler is
 * looked up through MainHost on every request, so a missing application context, main form or
 * handler yields 400 instead of a call. Any exception from the handler is logged by the base
 * wrapper and rethrown to the host's error handler.
 */
using System.Diagnostics;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

using Newtonsoft.Json;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.InternalWebServer.Controllers.Base;

namespace NorvoFen.Main.InternalWebServer.Controllers
{
   [ApiController]
   [AllowAnonymous]
   [Route("api/v1.0/NonVisualCommunication")]
   [EnableCors(InternalWebServerHost.CorsAllowAll)]
   public sealed class NonVisualCommunicationApiController : ApiControllerBase
   {
      [DebuggerDisplay("{" + nameof(Message) + "}")]
      public sealed class InlineEditingCommunicationApiModel
      {
         public string Message { get; set; }
         /// <summary>
         /// Holds whatever JSON the caller sent; with the Newtonsoft input formatter a JSON object
         /// arrives as a JObject.
         /// </summary>
         public object Data { get; set; }
      }

      [EnableCors(InternalWebServerHost.CorsAllowAll)]
      public async Task<IActionResult> Post([FromBody] InlineEditingCommunicationApiModel model)
      {
         var result = await DoCallExceptionWrapped<IActionResult>(async () =>
         {
            LogAndTraceHelper.LogInfo($$$"""[{{{nameof(NonVisualCommunicationApiController)}}}] Received Web API message '{{{model?.Message}}}' """ +
               $$$"""from JavaScript: '{{{JsonConvert.SerializeObject(model?.Data, Newtonsoft.Json.Formatting.Indented)}}}'.""");

            var communicationFunc = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNonVisualCommunicationWebApiCall;
            if (communicationFunc is null)
            {
               LogAndTraceHelper.LogWarn($"[{nameof(NonVisualCommunicationApiController)}] No {nameof(MainFormContext)}.{nameof(MainFormContext.Communication.OnNonVisualCommunicationWebApiCall)} set.");
               return BadRequest($"No {nameof(MainFormContext)}.{nameof(MainFormContext.Communication.OnNonVisualCommunicationWebApiCall)} set.");
            }

            // A null body becomes an empty message and null data; the third argument is always
            // passed as null.
            var returnValue = await communicationFunc(model?.Message ?? string.Empty, model?.Data, null);
            return Ok(returnValue);
         });

         return result;
      }
   }
}
