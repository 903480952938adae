using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuickUploader.RuntimeWebApiModels;
using QuickUploader.WebApiAccessor.Base;
using QuickUploader.WebApiAccessor.Models;
using RestSharp;
using ApiPasswordMode = QuickUploader.RuntimeWebApiModels.UploadPasswordMode;
using ApiRemarksMode = QuickUploader.RuntimeWebApiModels.UploadEMailAdditionalRemarksMode;
using UploadPasswordMode = QuickUploader.WebApiAccessor.Models.UploadPasswordMode;
using UploadEMailAdditionalRemarksMode = QuickUploader.WebApiAccessor.Models.UploadEMailAdditionalRemarksMode;

namespace QuickUploader.WebApiAccessor
{
    /// <summary>
    /// Sends files to the upload server in one call: one file goes as it is, several files or
    /// folders are packed into one ZIP archive first; the data goes in chunks of
    /// Definitions.ChunkSizeRestApiBytes, each with the upload's e-mail data, and the server
    /// mails the receivers the download link when the last chunk has arrived.
    /// </summary>
    public sealed class HighLevelManager : BaseManager
    {
        public HighLevelManager(ServerInformation si)
            : base(si)
        {
        }

        public async Task<UploadResult> UploadFilesOrFolders(
            string[] filesOrFoldersToZip,
            string[] filesForPromoArchive,
            string title,
            string additionalMessage,
            string[] recipientEMailAddresses,
            string language,
            PasswordHandling passwordHandling,
            bool showProgress,
            Func<UploadProgressInformation, Task> progress,
            CancellationToken cancellationToken = default,
            string zipFileName = null,
            string uploaderEmail = null,
            bool? suppressNotificationEMail = null,
            bool? allowShowUploadRemarksOnDownloadPage = null,
            FurtherUploadOptions furtherOptions = null)
        {
            if (filesOrFoldersToZip == null || filesOrFoldersToZip.Length == 0) throw new ArgumentException("Nothing to upload.", nameof(filesOrFoldersToZip));

            var promoFiles = filesForPromoArchive ?? new string[0];
            var sendAsIs = filesOrFoldersToZip.Length == 1 && promoFiles.Length == 0 && File.Exists(filesOrFoldersToZip[0]);
            string temporaryZipFilePath = null;

            try
            {
                string filePath;
                if (sendAsIs)
                {
                    filePath = filesOrFoldersToZip[0];
                }
                else
                {
                    if (showProgress && progress != null) await progress(new UploadProgressInformation { Stage = Definitions.StageZip }).ConfigureAwait(false);
                    temporaryZipFilePath = Path.Combine(Path.GetTempPath(), $"qu-{Guid.NewGuid():N}.zip");
                    createZip(temporaryZipFilePath, filesOrFoldersToZip, promoFiles, cancellationToken);
                    filePath = temporaryZipFilePath;
                }

                var fileName = string.IsNullOrEmpty(zipFileName) ? (sendAsIs ? Path.GetFileName(filePath) : Definitions.ZipFileName) : zipFileName;
                var request = new UploadRequestApiModel
                {
                    Id = Guid.NewGuid().ToString("N"),
                    FileName = fileName,
                    EMailSubject = title,
                    EMailRemarks = additionalMessage,
                    EMailReceiverAddresses = recipientEMailAddresses ?? new string[0],
                    SuppressNotificationEMail = suppressNotificationEMail ?? false,
                    LanguageCode = language,
                    AllowShowUploadRemarksOnDownloadPage = allowShowUploadRemarksOnDownloadPage,
                    ReplyToEMailAddress = uploaderEmail,
                    EMailRemarksMode = furtherOptions?.EMailAdditionalRemarksMode == UploadEMailAdditionalRemarksMode.FooterAtBottom ? ApiRemarksMode.TreatAsPlainText : ApiRemarksMode.Default
                };
                applyPassword(request, passwordHandling);

                return await DoCallExceptionWrappedAsync($"{nameof(HighLevelManager)}.{nameof(UploadFilesOrFolders)}", () => sendChunks(filePath, request, showProgress ? progress : null, cancellationToken)).ConfigureAwait(false);
            }
            finally
            {
                if (temporaryZipFilePath != null && File.Exists(temporaryZipFilePath)) File.Delete(temporaryZipFilePath);
            }
        }

        private static void applyPassword(UploadRequestApiModel request, PasswordHandling passwordHandling)
        {
            if (passwordHandling == null || !passwordHandling.Use) return;

            request.UsePasswordProtection = true;
            if (passwordHandling.PasswordMode == UploadPasswordMode.Individually)
            {
                // A password for this upload alone; the receivers get it in a separate e-mail.
                request.Password = Guid.NewGuid().ToString("N").Substring(0, 12);
                request.PasswordMode = ApiPasswordMode.SendInSeparateMail;
            }
            else
            {
                // The given password: its receivers know it.
                request.Password = passwordHandling.Password;
                request.PasswordMode = ApiPasswordMode.DoNotSend;
            }
        }

        private static void createZip(string zipFilePath, string[] filesOrFolders, string[] promoFiles, CancellationToken cancellationToken)
        {
            using var archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create);
            foreach (var path in filesOrFolders)
            {
                if (Directory.Exists(path))
                {
                    var baseFolder = Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                    foreach (var file in Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories))
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        archive.CreateEntryFromFile(file, Path.GetFullPath(file).Substring(baseFolder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Replace('\\', '/'));
                    }
                }
                else
                {
                    archive.CreateEntryFromFile(path, Path.GetFileName(path));
                }
            }

            foreach (var file in promoFiles)
            {
                archive.CreateEntryFromFile(file, "promo/" + Path.GetFileName(file));
            }
        }

        private async Task<UploadResult> sendChunks(string filePath, UploadRequestApiModel request, Func<UploadProgressInformation, Task> progress, CancellationToken cancellationToken)
        {
            var options = new RestClientOptions(Si.BaseUrl + "/v1.0/upload")
            {
                Credentials = Si.Credentials,
                Proxy = Si.Proxy,
                FollowRedirects = false
            };
            if (Si.RequestTimeoutSeconds > 0) options.Timeout = TimeSpan.FromSeconds(Si.RequestTimeoutSeconds);
            using var client = new RestClient(options);

            using var stream = File.OpenRead(filePath);
            request.FileSize = stream.Length;
            var buffer = new byte[Definitions.ChunkSizeRestApiBytes];
            var chunkCount = Math.Max(1, (int)((stream.Length + buffer.Length - 1) / buffer.Length));
            UploadResponseApiModel response = null;

            for (var index = 0; index < chunkCount; index++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var read = await readChunk(stream, buffer, cancellationToken).ConfigureAwait(false);
                request.ChunkIndex = index;
                request.ChunkData = Convert.ToBase64String(buffer, 0, read);

                var restRequest = new RestRequest(string.Empty, Method.Post).AddHeader("X-API-Key", Si.ApiKey ?? string.Empty);
                restRequest.AddStringBody(JsonConvert.SerializeObject(request), DataFormat.Json);
                var resp = await client.ExecuteAsync(restRequest, cancellationToken).ConfigureAwait(false);
                cancellationToken.ThrowIfCancellationRequested();
                if (resp.ResponseStatus == ResponseStatus.TimedOut) throw new TimeoutException("The upload request timed out.", resp.ErrorException);
                if (!resp.IsSuccessful) throw new HttpRequestException($"The upload server answered chunk {index} with {(int)resp.StatusCode} {resp.StatusDescription}.", resp.ErrorException);

                response = JsonConvert.DeserializeObject<UploadResponseApiModel>(resp.Content ?? string.Empty)
                           ?? throw new JsonSerializationException("The upload server returned an empty response.");

                if (progress != null)
                {
                    await progress(new UploadProgressInformation { Stage = Definitions.StageUpload, ProgressPercentage = (index + 1) * 100 / chunkCount }).ConfigureAwait(false);
                }
            }

            if (response == null || !response.IsFinished) throw new HttpRequestException("The upload server did not finish the upload.");
            return new UploadResult(response);
        }

        private static async Task<int> readChunk(Stream stream, byte[] buffer, CancellationToken cancellationToken)
        {
            var total = 0;
            while (total < buffer.Length)
            {
                var read = await stream.ReadAsync(buffer, total, buffer.Length - total, cancellationToken).ConfigureAwait(false);
                if (read == 0) break;
                total += read;
            }

            return total;
        }
    }
}
