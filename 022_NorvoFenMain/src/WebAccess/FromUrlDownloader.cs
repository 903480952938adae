/*
 * Downloads a URL's content into a local file. There is a blocking overload built on WebRequest
 * with a Cancelable, and an async one built on HttpClient with a CancellationToken. Both reject
 * empty arguments, create the target directory, delete any existing file and then stream the
 * response into a new file. All of this runs inside ZspSimpleFileAccessProtector.Protect, with an
 * error text that names the URL and the path.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.WebAccess
{
    internal static class FromUrlDownloader
    {
        public static void DownloadToFile(string url, string filePath, Cancelable cancelable, IWebProxy proxy)
        {
            // An empty string is rejected with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException(nameof(url));
            }

            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            ZspSimpleFileAccessProtector.Protect(() =>
            {
                LogAndTraceHelper.LogInfo($"Downloading from URL „{url}“ to file „{filePath}“.");
                string? directory = Path.GetDirectoryName(filePath);
                // The directory is created only when the path has a directory part; a bare file
                // name is written relative to the current directory.
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // The old file is deleted before the cancel check, so cancelling before the
                // request leaves no file at that path.
                ZspSafeFileOperations.SafeDeleteFile(filePath);

                CancelHelper.CheckThrowCancel(cancelable);

                WebRequest webRequest = WebRequest.Create(url);
                // A null proxy keeps WebRequest's default proxy.
                if (proxy != null)
                {
                    webRequest.Proxy = proxy;
                }
                WebResponse webResponse = webRequest.GetResponse();
                using (var responseStream = webResponse.GetResponseStream())
                {
                    // FileShare.Write lets other writers open the file during the download; the
                    // async overload uses FileShare.None.
                    using var toStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Write);
                    var buffer = new byte[4096];
                    // The stream is copied in 4096-byte chunks until Read returns 0. The
                    // cancelable is checked before each write, so a cancel stops the copy with the
                    // chunks written so far.
                    int bytesRead = responseStream.Read(buffer, 0, 4096);
                    while (bytesRead > 0)
                    {
                        CancelHelper.CheckThrowCancel(cancelable);

                        toStream.Write(buffer, 0, bytesRead);
                        bytesRead = responseStream?.Read(buffer, 0, 4096) ?? 0;
                    }
                }
            }, ZspSimpleFileAccessProtectorInformation.Default.SetInfo($"Error while downloading from URL „{url}“ to file „{filePath}“."));
        }


        public static async Task DownloadToFile(string url, string filePath, CancellationToken cancellationToken, IWebProxy proxy)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException(nameof(url));
            }

            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            await ZspSimpleFileAccessProtector.Protect(async () =>
            {
                LogAndTraceHelper.LogInfo($"Downloading from URL „{url}“ to file „{filePath}“.");

                string? directory = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                ZspSafeFileOperations.SafeDeleteFile(filePath);

                cancellationToken.ThrowIfCancellationRequested();

                // The handler is passed to HttpClient, which disposes it together with the client
                // by default.
                var handler = new HttpClientHandler();
                if (proxy != null)
                {
                    handler.Proxy = proxy;
                    handler.UseProxy = true;
                }

                using var client = new HttpClient(handler);
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                // streamed by CopyToAsync instead of being buffered in memory.
                using var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                
                // A non-success status throws here, before the file is created, so an HTTP error
                // leaves no file behind.
                response.EnsureSuccessStatusCode();
                
                using var responseStream = await response.Content.ReadAsStreamAsync(cancellationToken);
                using var destinationStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                await responseStream.CopyToAsync(destinationStream, cancellationToken);
            }, ZspSimpleFileAccessProtectorInformation.Default.SetInfo($"Error while downloading from URL „{url}“ to file „{filePath}“."));
        }
    }
}
