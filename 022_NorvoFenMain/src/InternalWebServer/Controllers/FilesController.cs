/*
 * Serves a file from disk at the path given as the filePath query value of GET files/getfile,
 * answering 400 for a blank path and 404 for a path that does not exist.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using MimeMapping;
using NorvoFen.Main.InternalWebServer.Controllers.Base;

namespace NorvoFen.Main.InternalWebServer.Controllers
{
   [ApiController]
   [AllowAnonymous]
   [Route("files")]
   [EnableCors(InternalWebServerHost.CorsAllowAll)]
   public sealed class FilesController : ApiControllerBase
   {
      [HttpGet("getfile")]
      [EnableCors(InternalWebServerHost.CorsAllowAll)]
      public async Task<IActionResult> GetFile(string filePath)
      {
         var result = await DoCallExceptionWrapped<IActionResult>(async () =>
         {
            if (string.IsNullOrWhiteSpace(filePath))
            {
               return BadRequest("File path is empty.");
            }

            if (!System.IO.File.Exists(filePath))
            {
               return NotFound($"File not found: {filePath}");
            }

            // Completes at once; it only lets the lambda be async so it fits the Func<Task<T>>
            // wrapper.
            await Task.CompletedTask;

            // The content type comes from the path's extension, e.g. report.pdf gives
            // application/pdf.
            return PhysicalFile(filePath, MimeUtility.GetMimeMapping(filePath));
         });

         return result;
      }
   }
}
