/*
 * Base for MVC controllers with views, applying the shared CORS policy and offering sync and async
 * wrappers that log an action's exception and rethrow it.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;

using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.InternalWebServer.Controllers.Base
{
   [EnableCors(InternalWebServerHost.CorsAllowAll)]
   public abstract class MvcControllerBase : Controller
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
            throw;
         }
      }

      /// <summary>
      /// Synchronous overload for actions that return a result directly; an async lambda binds to
      /// the Func&lt;Task&lt;T&gt;&gt; overload instead.
      /// </summary>
      protected T DoCallExceptionWrapped<T>(Func<T> func)
         where T : IActionResult
      {
         try
         {
            T actionResult = func();
            return actionResult;
         }
         catch (Exception e)
         {
            LogAndTraceHelper.LogError(e, e.Message);
            throw;
         }
      }
   }
}
