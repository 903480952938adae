/*
 * Serves files from disk to the internal web server's callers, restricted to files under the
 * project template folders. GetFile runs its checks inside DoCallExceptionWrapped and returns 400
 * for an empty path, 404 for a path outside those folders or a missing file, and otherwise streams
 * the file.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using MimeMapping;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.InternalWebServer.Controllers.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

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

            // Only files in the project template folders are served (the template selection shows their
            // preview images from there).
            var fullPath = System.IO.Path.GetFullPath(filePath);
            // A separator is appended to each folder before the case-insensitive prefix test, so
            // folder C:\T matches C:\T\a.png but not C:\Templates\a.png.
            if (!MainHost.Instance.FolderScopeSearchHelper.GetFolders(FolderKind.ProjectTemplate)
                   .Any(folder => fullPath.StartsWith(System.IO.Path.TrimEndingDirectorySeparator(folder.FolderPath.FullName) + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)))
            {
               return NotFound($"File not found: {filePath}");
            }

            // Both rejections return the same 404 text.
            if (!System.IO.File.Exists(filePath))
            {
               return NotFound($"File not found: {filePath}");
            }

            // Completes at once.
            await Task.CompletedTask;

            // The content type comes from the file extension, e.g. ".png" gives "image/png".
            return PhysicalFile(filePath, MimeUtility.GetMimeMapping(filePath));
         });

         return result;
      }
   }
}
