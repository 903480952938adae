using System;
using System.IO;
using System.Net;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Scheduler.Logic
{
    /// <summary>
    /// Downloads a URL into a file for <see cref="WebServiceManager"/>. The main program (022) holds
    /// the same class with an asynchronous variant as well; the scheduler calls only this one.
    /// </summary>
    internal static class FromUrlDownloader
    {
        /// <summary>
        /// Synchronous download with cancellation checked between 4 KB chunks. Any existing file is
        /// deleted first.
        /// </summary>
        public static void DownloadToFile(string url, string filePath, Cancelable cancelable, IWebProxy proxy)
        {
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
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Deleted before the request, so a failed download never leaves the previous file
                // at this path.
                ZspSafeFileOperations.SafeDeleteFile(filePath);

                CancelHelper.CheckThrowCancel(cancelable);

                WebRequest webRequest = WebRequest.Create(url);
                if (proxy != null)
                {
                    webRequest.Proxy = proxy;
                }
                WebResponse webResponse = webRequest.GetResponse();
                using (var responseStream = webResponse.GetResponseStream())
                {
                    using var toStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Write);
                    var buffer = new byte[4096];
                    int bytesRead = responseStream.Read(buffer, 0, 4096);
                    while (bytesRead > 0)
                    {
                        // Checked before each write, so a cancel stops after at most one more
                        // chunk has been read.
                        CancelHelper.CheckThrowCancel(cancelable);

                        toStream.Write(buffer, 0, bytesRead);
                        bytesRead = responseStream?.Read(buffer, 0, 4096) ?? 0;
                    }
                }
            }, ZspSimpleFileAccessProtectorInformation.Default.SetInfo($"Error while downloading from URL „{url}“ to file „{filePath}“."));
        }
    }
}
