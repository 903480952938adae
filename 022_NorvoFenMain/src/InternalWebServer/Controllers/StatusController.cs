/*
 * Answers GET api/v1.0/Status with a NorvoFenApiStatusResult built from true; the host requests it
 * after start-up to check that the server answers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using NorvoFen.Main.InternalWebServer.Controllers.Base;

namespace NorvoFen.Main.InternalWebServer.Controllers
{
   [ApiController]
   [AllowAnonymous]
   [Route("api/v1.0/Status")]
   [EnableCors(InternalWebServerHost.CorsAllowAll)]
   public sealed class StatusController : ApiControllerBase
   {
      [HttpGet("")]
      [EnableCors(InternalWebServerHost.CorsAllowAll)]
      public async Task<IActionResult> Get()
      {
         // T is inferred as OkObjectResult from the lambda's return value, so no type argument is
         // needed.
         var result = await DoCallExceptionWrapped(async () =>
         {
            await Task.CompletedTask;
            return Ok(new NorvoFenApiStatusResult(true));
         });

         return result;
      }
   }
}
