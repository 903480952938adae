/*
 * Base for API controllers: applies the shared CORS policy and offers a wrapper that logs any
 * exception from an action, then rethrows it.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.InternalWebServer.Controllers.Base
{
   [EnableCors(InternalWebServerHost.CorsAllowAll)]
   public abstract class ApiControllerBase : ControllerBase
   {
      protected async Task<T> DoCallExceptionWrapped<T>(Func<Task<T>> func)
         where T : IActionResult
      {
         try
         {
            T actionResult = await func();
            return actionResult;
         }
         catch (Exception e)
         {
            LogAndTraceHelper.LogError(e, e.Message);
            // A bare throw keeps the original stack trace for the host's exception handler.
            throw;
         }
      }
   }
}
