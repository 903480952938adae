/*
 * Base class for the app's Web API controllers. It applies the "CorsAllowAll" policy and offers a
 * wrapper that logs any exception thrown by an action body before passing it on.
 */
using NorvoFen.RuntimeBase.Sys;

using FromQueryAttribute = Microsoft.AspNetCore.Mvc.FromQueryAttribute;
using EnableCorsAttribute = Microsoft.AspNetCore.Cors.EnableCorsAttribute;
using DisableCorsAttribute = Microsoft.AspNetCore.Cors.DisableCorsAttribute;
using ApiControllerAttribute = Microsoft.AspNetCore.Mvc.ApiControllerAttribute;
using RouteAttribute = Microsoft.AspNetCore.Mvc.RouteAttribute;
using FromBodyAttribute = Microsoft.AspNetCore.Mvc.FromBodyAttribute;
using HttpGetAttribute = Microsoft.AspNetCore.Mvc.HttpGetAttribute;
using HttpPostAttribute = Microsoft.AspNetCore.Mvc.HttpPostAttribute;
using AllowAnonymousAttribute = Microsoft.AspNetCore.Authorization.AllowAnonymousAttribute;
using NorvoFen.CommonInterfaces;
using Microsoft.AspNetCore.Mvc;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Controller.Base;

[EnableCors("CorsAllowAll")]
public abstract class ApiControllerBase : ControllerBase
{
  /// <summary>
  /// Awaits the action delegate so that both synchronous throws and faulted tasks reach the catch.
  /// The bare throw rethrows the original exception with its stack trace, so ASP.NET Core still
  /// produces the error response. This wrapper only adds logging.
  /// </summary>
  protected async Task<T> DoCallExceptionWrapped<T>(Func<Task<T>> func)
    where T : IActionResult
  {
    try
    {
      return await func();
    }
    catch (Exception ex)
    {
      LogAndTraceHelper.LogError(ex, ex.Message);
      throw;
    }
  }
}
