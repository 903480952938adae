/*
 * Anonymous GET endpoint that always answers 200 with a success flag, so callers can check that
 * the embedded web server is up.
 */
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
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Controller;

[ApiController, AllowAnonymous, Route("api/v1.0/Status"), EnableCors("CorsAllowAll")]
public sealed class StatusController : ControllerBase
{
  [HttpGet(""), EnableCors("CorsAllowAll")]
  public async Task<IActionResult> Get()
  {
    // The call goes through the wrapper for consistency with the other endpoints. The awaited
    // completed task only makes the lambda async and never delays the response.
    return await DoCallExceptionWrapped(async () =>
      {
        await Task.CompletedTask;
        return Ok(new { Success = true});
      });
  }
}
