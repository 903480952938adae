/*
 * Client for a hosting service's REST interface: it checks subdomains, reads server information,
 * runs named commands, lists, checks, downloads and removes remote files and folders, and uploads
 * local files. Each public async method builds a request, posts it through one lazily created
 * HostingRestClient inside Expect100ContinueProtect, and wraps any failure other than cancellation
 * in an Exception with a shortened message. Most requests carry the client version number and the
 * last write time of the entry or executing assembly. Configure must run first: it swaps the
 * configuration, drops the cached client and clears the flag that turns package upload off.
 * SendFilesAsync batches files. It zips batches of several files, or with an empty file, together
 * with a JSON manifest and streams each zip or plain file in retried chunks after an initialize
 * call returns a token. When the package endpoint answers 404, 405 or 501, it falls back to
 * sending files one by one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using TordaLor.ClientRuntime.RestModels;

namespace TordaLor.ClientRuntime
{
    /// <summary>
    /// One instance keeps the configuration, a cached rest client and the package fallback flag
    /// between calls, so all calls on the same instance share them; Configure resets all three.
    /// </summary>
    public class HostingClientEngine
    {
        /// <summary>
        /// Set only by Configure; getRestClient refuses to run while it is null, and the upload
        /// helpers read chunk size, batch limits, license key, machine name and the fallback
        /// progress notifier from it.
        /// </summary>
        private HostingClientConfiguration _configuration;
        /// <summary>
        /// Created on first use by getRestClient and reused by every later request until Configure
        /// disposes it.
        /// </summary>
        private HostingRestClient _restClient;
        /// <summary>
        /// Set once a package initialize call reports the endpoint as missing; from then on
        /// shouldUsePackageUpload returns false for every upload on this instance until Configure
        /// clears it.
        /// </summary>
        private bool _packageUploadUnavailable;

        private static readonly TimeSpan RetryChunkErrorPauseTime = new TimeSpan(0, 0, 5); // nach   5 Sekunden nochmal versuchen
        private const int MaxRetriesPerChunckCount = 4; // maximal 4 Versuche pro Chunk
        private const int MaxTotalRetriesCount = 40;     // maximal 40 Versuche
        /// <summary>
        /// Name of the zip entry that holds the JSON manifest mapping each numbered payload entry
        /// to its remote path and length; it is written after all payload entries.
        /// </summary>
        private const string PackageManifestEntryName = "manifest.json";

        /// <summary>
        /// Call before any request. Passing null is accepted here, but the next request then fails
        /// in getRestClient with InvalidOperationException.
        /// </summary>
        public void Configure(HostingClientConfiguration configuration)
        {
            _configuration = configuration;
            // The old client was built from the previous configuration, so it is disposed and
            // cleared; the next request builds a fresh one from the new settings.
            _restClient?.Dispose();
            _restClient = null;
            // A new configuration may point at an endpoint that supports package upload, so an
            // earlier fallback decision is dropped.
            _packageUploadUnavailable = false;
        }

        private HostingRestClient getRestClient()
        {
            if (_configuration == null)
            {
                throw new InvalidOperationException("HostingClientConfiguration muss vor der Nutzung gesetzt werden.");
            }

            // Lazy creation: the first call after Configure builds the client, and later calls
            // return the same instance.
            return _restClient ?? (_restClient = new HostingRestClient(_configuration));
        }

        /// <summary>
        /// Shortens an exception message to one line for the wrapping exceptions thrown by the
        /// public methods. Example: "Outer ---&gt; System.ArgumentException: Bad value" followed by
        /// a newline and a stack trace keeps the text after the first arrow, cuts it at the
        /// newline, removes "System.ArgumentException", strips the leading colon and spaces, and
        /// yields "Bad value".
        /// </summary>
        private static string cleanupServiceExceptionMessage(Exception exception)
        {
            string message = exception.Message;
            // Null or empty messages are returned unchanged, since every later step needs text to
            // work on.
            if (string.IsNullOrEmpty(message)) return message;

            // Only the text after the first arrow is kept; anything from the next newline onward
            // is dropped by the following step.
            if (message.Contains("--->"))
            {
                message = message.Substring(message.IndexOf("--->", StringComparison.Ordinal) + "--->".Length);
            }

            if (message.Contains("\n"))
            {
                message = message.Substring(0, message.IndexOf('\n'));
            }

            // Removes the full type names of a few common exception types, for instance
            // "System.ArgumentException", so only the message text stays.
            message = message.Replace(typeof(Exception).FullName ?? string.Empty, string.Empty);
            message = message.Replace(typeof(ApplicationException).FullName ?? string.Empty, string.Empty);
            message = message.Replace(typeof(Exception).FullName ?? string.Empty, string.Empty);
            message = message.Replace(typeof(ArgumentException).FullName ?? string.Empty, string.Empty);
            message = message.Replace(typeof(NullReferenceException).FullName ?? string.Empty, string.Empty);
            // Once the type names are gone, a leftover colon or dot can lead the text; these trims
            // strip it together with the surrounding spaces.
            message = message.Trim().Trim(':').Trim();
            message = message.Trim().TrimStart('.').Trim();
            // Every remaining colon is removed, including colons inside the message text itself,
            // such as in a time of day or a URL.
            message = message.Replace(":", string.Empty);
            // Each pass turns pairs of spaces into one. After both passes, a run of up to four
            // spaces becomes one, while five spaces still end as two.
            message = message.Replace("  ", " ");
            message = message.Replace("  ", " ");
            return message;
        }

        /// <summary>
        /// Asks the service whether a subdomain is free and copies the answer, including any
        /// suggested alternatives, into the public result type; a null alternative list stays null.
        /// </summary>
        public async Task<HostingSubdomainAvailabilityResult> GetSubdomainAvailabilityAsync(
            HostingSubdomainAvailabilityInformation information,
            CancellationToken cancellationToken = default)
        {
            // Checked before any request is built, so an already cancelled token stops the call
            // before the assembly or the network is touched.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    // The version date sent is the last write time of the chosen assembly file
                    // (see getSomeAssembly), and the version number is that assembly's version, or
                    // null when it has none.
                    string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
                    SubdomainAvailabilityInformationRequestInformation request = new SubdomainAvailabilityInformationRequestInformation {
                                                                                                                                    ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                                                                    ClientVersionNumber = getSomeAssembly().GetName().Version?.ToString(),
                                                                                                                                    DesiredSubdomain = information.DesiredSubdomain
                                                                                                                                };

                    SubdomainAvailabilityInformationResult result = await getRestClient()
                        .PostAsync<SubdomainAvailabilityInformationRequestInformation, SubdomainAvailabilityInformationResult>(
                            "check-subdomain-availability",
                            request,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                    return new HostingSubdomainAvailabilityResult
                               {
                                   DesiredSubdomain = result.DesiredSubdomain,
                                   AlternativeSubdomains = result.AlternativeSubdomains?.ToArray(),
                                   Message = result.Message,
                                   IsSuccess = result.IsSuccess
                               };
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Cancellation passes through unchanged so that callers can still catch
                // OperationCanceledException. TaskCanceledException derives from it and also
                // passes here; every other failure is wrapped below.
                throw;
            }
            catch (Exception exception)
            {
                // The wrapper is a plain Exception carrying the shortened message, and the
                // original stays available as InnerException. Every public async method in this
                // class uses the same pattern.
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// Blocking form without a cancellation token; GetAwaiter().GetResult() rethrows the
        /// wrapping Exception itself rather than an AggregateException.
        /// </summary>
        public HostingSubdomainAvailabilityResult GetSubdomainAvailability(HostingSubdomainAvailabilityInformation information)
        {
            return GetSubdomainAvailabilityAsync(information).GetAwaiter().GetResult();
        }

        public async Task<HostingServerInformationResult> GetServerInformationAsync(
            HostingServerInformationInformation information,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    Assembly clientAssembly = getSomeAssembly();
                    string pathToCurrentlyExecutingAssembly = clientAssembly.Location;
                    AssemblyName assemblyName = clientAssembly.GetName();

                    ServerInformationRequestInformation request = new ServerInformationRequestInformation {
                                                                                                            ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                                            ClientVersionNumber = assemblyName.Version?.ToString(),
                                                                                                            GenericParameters = new[] {
                                                                                                                                          new InfoPair {
                                                                                                                                                           // The desired subdomain travels as a generic
                                                                                                                                                           // name/value pair rather than as a typed field.
                                                                                                                                                           Name = "desiredSubdomain",
                                                                                                                                                           Value = information.DesiredSubdomain
                                                                                                                                                       }
                                                                                                                                      }
                                                                                                        };

                    // Unlike the other calls, this one passes an explicit 5000 ms timeout to the
                    // rest client.
                    ServerInformationResult result = await getRestClient()
                        .PostAsync<ServerInformationRequestInformation, ServerInformationResult>(
                            "get-server-information",
                            request,
                            TimeSpan.FromMilliseconds(5000),
                            cancellationToken)
                        .ConfigureAwait(false);

                    // Only the public root URL is taken from the server's answer.
                    return new HostingServerInformationResult {
                                                                  PublicRootUrl = result.PublicRootUrl
                                                              };
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        public HostingServerInformationResult GetServerInformation(HostingServerInformationInformation information)
        {
            return GetServerInformationAsync(information).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Runs a named server command. The parameter dictionary is flattened into name/value pairs
        /// for the request, and the returned pairs are folded back into a dictionary.
        /// </summary>
        public async Task<HostingCommandResult> ExecuteCommandAsync(
            HostingCommandInformation information,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
                    PerformCommandInformation request = new PerformCommandInformation {
                                                                                              ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                              ClientVersionNumber = getSomeAssembly().GetName().Version?.ToString(),
                                                                                              CommandName = information.CommandName,
                                                                                              GenericParameters = translateParameter(information.Parameter)
                                                                                          };

                    PerformCommandResult result = await getRestClient()
                        .PostAsync<PerformCommandInformation, PerformCommandResult>(
                            "perform-command",
                            request,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                    return new HostingCommandResult {
                                                        Result = makeDictionary(result.GenericResults)
                                                    };
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// A null dictionary gives an empty array; otherwise the method returns one pair per key,
        /// in the dictionary's enumeration order.
        /// </summary>
        private static InfoPair[] translateParameter(Dictionary<string, string> parameter)
        {
            List<InfoPair> result = new List<InfoPair>();
            if (parameter != null)
            {
                result.AddRange(parameter.Keys.Select(key => new InfoPair {
                                                                             Name = key,
                                                                             Value = parameter[key]
                                                     }));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Builds the result dictionary from the returned pairs. Example: the pairs (a,1),
        /// (b,null), (a,3) and ("",x) give {a:3, b:""}. Blank names are skipped, a null value
        /// becomes an empty string, and a repeated name keeps its last value.
        /// </summary>
        private static Dictionary<string, string> makeDictionary(IEnumerable<InfoPair> genericResults)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (genericResults != null)
            {
                foreach (InfoPair infoPair in genericResults)
                {
                    if (!string.IsNullOrWhiteSpace(infoPair.Name))
                    {
                        result[infoPair.Name] = infoPair.Value ?? string.Empty;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists remote files under a folder. The pattern and recursion flag go to the server
        /// unchanged, and each returned entry is copied into a RemoteFileInfo with its size and
        /// both relative paths.
        /// </summary>
        public async Task<RemoteFileInfo[]> GetRemoteFilesAsync(
            string relativeFolderPath,
            string searchPattern = "*.*",
            bool recursive = true,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
                    HostingRestClient restClient = getRestClient();

                    DownloadFolderListInformation information = new DownloadFolderListInformation {
                                                                                                     ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                                     ClientVersionNumber = getSomeAssembly().GetName().Version?.ToString(),
                                                                                                     RelativeFolderPath = relativeFolderPath,
                                                                                                     SearchPattern = searchPattern,
                                                                                                     Recursive = recursive
                                                                                                 };

                    DownloadFolderListResult result = await restClient
                        .PostAsync<DownloadFolderListInformation, DownloadFolderListResult>(
                            "download-folder-list",
                            information,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                    // A response without a file list yields an empty array instead of null.
                    return (result.Files ?? Array.Empty<DownloadFileInfo>()).Select(fileInfo => new RemoteFileInfo {
                                                                                                                       FileSize = fileInfo.FileSize,
                                                                                                                       RelativeFilePathToRequestedFolder = fileInfo.RelativeFilePathToRequestedFolder,
                                                                                                                       RelativeFilePathToRoot = fileInfo.RelativeFilePathToRoot
                                                                                                                   }).ToArray();
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// Asks the service whether one remote file exists and returns its flag unchanged.
        /// </summary>
        public async Task<bool> FileExistsAsync(
            string relativeRemoteFilePath,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
                    HostingRestClient restClient = getRestClient();

                    FileExistsInformation information = new FileExistsInformation {
                                                                                      ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                      ClientVersionNumber = getSomeAssembly().GetName().Version?.ToString(),
                                                                                      RelativeFilePath = relativeRemoteFilePath
                                                                                  };

                    FileExistsResult result = await restClient
                        .PostAsync<FileExistsInformation, FileExistsResult>(
                            "file-exists",
                            information,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                    return result.Exists;
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// Downloads one remote file in a single response, writes it into localFolderPath and
        /// returns the full local path it wrote. The folder must already exist; nothing here
        /// creates it.
        /// </summary>
        public async Task<string> DownloadFileAsync(
            string relativeRemoteFilePath,
            string localFolderPath,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                return await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
                    HostingRestClient restClient = getRestClient();

                    DownloadFileInformation information = new DownloadFileInformation {
                                                                                          ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                          ClientVersionNumber = getSomeAssembly().GetName().Version?.ToString(),
                                                                                          RelativeFilePath = relativeRemoteFilePath
                                                                                      };

                    DownloadFileResult result = await restClient
                        .PostAsync<DownloadFileInformation, DownloadFileResult>(
                            "download-file",
                            information,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                    // Both checks turn an incomplete answer into an InvalidOperationException,
                    // which the outer catch then wraps with a shortened message.
                    if (string.IsNullOrWhiteSpace(result.RelativeFilePath))
                    {
                        throw new InvalidOperationException("Keine Datei vom Server zurückgegeben.");
                    }

                    if (result.FileContent == null)
                    {
                        throw new InvalidOperationException("Dateiinhalt fehlt.");
                    }

                    // Backslashes from the server are turned into forward slashes, which
                    // Path.GetFileName splits on everywhere. Only the file name is kept, so the
                    // server's folder structure is flattened into localFolderPath and any existing
                    // file with that name is replaced.
                    string normalizedRelativeFilePath = result.RelativeFilePath.Replace('\\', '/');
                    string fileName = Path.GetFileName(normalizedRelativeFilePath);
                    string filePath = Path.Combine(localFolderPath, fileName);

                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    await File.WriteAllBytesAsync(filePath, result.FileContent, cancellationToken)
                        .ConfigureAwait(false);

                    return filePath;
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// Uploads local files to their remote paths. The total payload size is read from disk
        /// first. Files then go either in batches (zip packages or single files) or, when packages
        /// are off or unavailable, one by one. A true result from a transfer helper means the
        /// progress notifier asked to cancel, and the method then returns quietly without an
        /// exception.
        /// </summary>
        public async Task SendFilesAsync(
            HostingClientFilePathInfo[] files,
            IClientProgressNotify progressNotify = null,
            CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    HostingRestClient restClient = getRestClient();
                    // One retry counter serves the whole call, so the limit on total chunk retries
                    // spans every batch and also the single-file fallback.
                    TransferRetryCounter retryCounter = new TransferRetryCounter();
                    // Reading every file length up front means a blank local path or a missing
                    // file fails the call before anything is sent.
                    long totalPayloadBytes = getTotalPayloadLength(files);

                    // An empty files array never enters this branch, and the loop below does
                    // nothing for it, so the call completes without any request.
                    if (shouldUsePackageUpload(files))
                    {
                        try
                        {
                            long completedPayloadBytes = 0;
                            int completedFileCount = 0;

                            // Batches are produced lazily, and each file's length is read again
                            // while batching. The progress counters advance only after a batch
                            // finishes without cancellation.
                            foreach (HostingClientFilePathInfo[] uploadBatch in createUploadBatches(files))
                            {
                                cancellationToken.ThrowIfCancellationRequested();
                                if (checkWantCancel(progressNotify))
                                {
                                    return;
                                }

                                long batchPayloadBytes = getTotalPayloadLength(uploadBatch);
                                // Wraps the caller's notifier so that the batch's own progress,
                                // which starts at zero, is shown as part of the whole transfer.
                                IClientProgressNotify batchProgressNotify = createBatchUploadProgressNotify(
                                    progressNotify,
                                    completedPayloadBytes,
                                    totalPayloadBytes,
                                    completedFileCount,
                                    files.Length,
                                    batchPayloadBytes,
                                    uploadBatch.Length);

                                // A batch of one non-empty file, such as a file larger than the
                                // payload limit, goes through the plain file upload instead of a
                                // zip.
                                bool cancelledTransfer = shouldUploadBatchAsPackage(uploadBatch)
                                                             ? await doTransferPackageAsync(
                                                                   retryCounter,
                                                                   restClient,
                                                                   uploadBatch,
                                                                   batchProgressNotify,
                                                                   cancellationToken).ConfigureAwait(false)
                                                             : await doTransferFileAsync(
                                                                   retryCounter,
                                                                   restClient,
                                                                   uploadBatch[0],
                                                                   batchProgressNotify,
                                                                   cancellationToken).ConfigureAwait(false);

                                if (cancelledTransfer)
                                {
                                    return;
                                }

                                completedPayloadBytes += batchPayloadBytes;
                                completedFileCount += uploadBatch.Length;
                            }

                            // All batches are done, so the single-file loop below is skipped.
                            return;
                        }
                        catch (PackageUploadUnavailableException exception)
                        {
                            // Only a package initialize call can raise this. The fallback loop
                            // below walks the whole files array from the first file, and the flag
                            // keeps later calls on this instance off the package path.
                            _packageUploadUnavailable = true;
                            Trace.TraceInformation("Package upload is unavailable on this endpoint. Falling back to single-file upload: {0}", exception.InnerException?.Message ?? exception.Message);
                        }
                    }

                    // Single-file path: used when packages are disabled or unavailable, when there
                    // is only one non-empty file, or after the fallback above.
                    long completedSingleFilePayloadBytes = 0;
                    int completedSingleFileCount = 0;
                    foreach (HostingClientFilePathInfo file in files)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        if (checkWantCancel(progressNotify))
                        {
                            return;
                        }

                        // A one-element collection reuses the same path check and length read that
                        // built the total.
                        long fileSize = getTotalPayloadLength([file]);
                        IClientProgressNotify singleFileProgressNotify = createBatchUploadProgressNotify(
                            progressNotify,
                            completedSingleFilePayloadBytes,
                            totalPayloadBytes,
                            completedSingleFileCount,
                            files.Length,
                            fileSize,
                            1);

                        if (await doTransferFileAsync(
                                retryCounter,
                                restClient,
                                file,
                                singleFileProgressNotify,
                                cancellationToken).ConfigureAwait(false))
                        {
                            return;
                        }

                        completedSingleFilePayloadBytes += fileSize;
                        completedSingleFileCount++;
                    }
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// Package upload needs it enabled in the configuration (a missing configuration counts as
        /// enabled), no earlier fallback on this instance, and either several files or at least one
        /// empty file.
        /// </summary>
        private bool shouldUsePackageUpload(HostingClientFilePathInfo[] files)
        {
            return (_configuration?.EnablePackageUpload ?? true) && !_packageUploadUnavailable &&
                   (files.Length > 1 || files.Any(hasEmptyLocalFile));
        }

        /// <summary>
        /// An empty file alone still goes into a package.
        /// </summary>
        private static bool shouldUploadBatchAsPackage(HostingClientFilePathInfo[] files)
        {
            // Unlike shouldUsePackageUpload, this consults neither the configuration nor the
            // fallback flag; it decides per batch once package mode is already chosen.
            return files.Length > 1 || files.Any(hasEmptyLocalFile);
        }

        /// <summary>
        /// A blank path counts as not empty; a path to a missing file makes FileInfo.Length throw
        /// FileNotFoundException.
        /// </summary>
        private static bool hasEmptyLocalFile(HostingClientFilePathInfo file)
        {
            return !string.IsNullOrWhiteSpace(file.LocalFilePath) && new FileInfo(file.LocalFilePath).Length == 0;
        }

        /// <summary>
        /// Greedy batching in input order: a batch closes when it already holds the maximum file
        /// count or when the next file would push it past the payload limit. A file larger than the
        /// limit still gets a batch of its own. Example with a 128 MiB limit: files of 60, 60, 20
        /// and 200 MiB give the batches [60, 60], [20] and [200], and only the first is zipped.
        /// </summary>
        private IEnumerable<HostingClientFilePathInfo[]> createUploadBatches(HostingClientFilePathInfo[] files)
        {
            int maxFileCount = getMaxPackageFileCount();
            long maxPayloadBytes = getMaxPackagePayloadBytes();
            List<HostingClientFilePathInfo> currentFiles = new List<HostingClientFilePathInfo>();
            long currentPayloadBytes = 0;

            foreach (HostingClientFilePathInfo file in files)
            {
                // A blank path counts as zero bytes here; the package builder rejects such a file
                // later.
                long fileLength = string.IsNullOrWhiteSpace(file.LocalFilePath) ? 0 : new FileInfo(file.LocalFilePath).Length;
                // The Count > 0 test keeps an empty batch from being yielded when the very first
                // file is already over the limit.
                if (currentFiles.Count > 0 &&
                    (currentFiles.Count >= maxFileCount || currentPayloadBytes + fileLength > maxPayloadBytes))
                {
                    yield return currentFiles.ToArray();
                    currentFiles.Clear();
                    currentPayloadBytes = 0;
                }

                currentFiles.Add(file);
                currentPayloadBytes += fileLength;
            }

            if (currentFiles.Count > 0)
            {
                yield return currentFiles.ToArray();
            }
        }

        /// <summary>
        /// Uploads one file. An initialize call announces the size, packet count and remote path
        /// and returns a token, and the file is then streamed chunk by chunk under that token.
        /// Returns true only when the progress notifier asked to cancel.
        /// </summary>
        private async Task<bool> doTransferFileAsync(
            TransferRetryCounter retryCounter,
            HostingRestClient restClient,
            HostingClientFilePathInfo file,
            IClientProgressNotify progressNotify,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
            long length = new FileInfo(file.LocalFilePath).Length;

            int chunkSize = getChunkSizeBytes();
            // Example: 2.5 MiB with 1 MiB chunks gives 3 packets, and an empty file still gives 1.
            int totalNumberOfPackets = getTotalPacketCount(length, chunkSize);

            SendFileInitializeInformation information = new SendFileInitializeInformation {
                                                                                              TotalFileSizeBytes = length,
                                                                                              ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                              ClientVersionNumber = getSomeAssembly().GetName().Version?.ToString(),
                                                                                              ClientLicenseKey = _configuration?.ClientLicenseKey,
                                                                                              ClientMachineName = _configuration?.ClientMachineName,
                                                                                              TotalNumberOfPackets = totalNumberOfPackets,
                                                                                              FilePathOnServer = file.RemoteFilePath
                                                                                          };

            Trace.TraceInformation("About to transfer file '{0}' with size = {1:0,0}, total number of packets = {2}.", Path.GetFileName(file.LocalFilePath), length, information.TotalNumberOfPackets);

            // The token from the answer ties all following chunk requests to this upload.
            string uniqueToken = (await restClient
                                                  .PostAsync<SendFileInitializeInformation, SendFileInitializeResult>(
                                                      "send-file-initialize",
                                                      information,
                                                      cancellationToken: cancellationToken)
                                                  .ConfigureAwait(false)).UniqueToken;

            if (string.IsNullOrWhiteSpace(uniqueToken))
            {
                throw new InvalidOperationException("Upload konnte nicht initialisiert werden (Token fehlt).");
            }

            // The transfer counts as one file, so the file count in progress reports goes from 0
            // to 1 with the last chunk.
            return await transferLocalFileInChunksAsync(
                retryCounter,
                restClient,
                file.LocalFilePath,
                uniqueToken,
                "send-file-transfer-stream",
                HostingClientUploadProgressPhase.UploadingFile,
                information.TotalNumberOfPackets,
                length,
                1,
                progressNotify,
                cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Uploads a batch as one zip. It builds the package in the temp folder, announces the
        /// package size, raw payload size and file count, and then streams the zip in chunks. A
        /// 404, 405 or 501 on the initialize call becomes PackageUploadUnavailableException, which
        /// lets SendFilesAsync fall back.
        /// </summary>
        private async Task<bool> doTransferPackageAsync(
            TransferRetryCounter retryCounter,
            HostingRestClient restClient,
            HostingClientFilePathInfo[] files,
            IClientProgressNotify progressNotify,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Checked before the zip is built, so a cancel request skips the packaging step
            // entirely.
            if (checkWantCancel(progressNotify))
            {
                return true;
            }
            long payloadLength = getTotalPayloadLength(files);

            string packageFilePath = await createUploadPackageAsync(files, payloadLength, progressNotify, cancellationToken).ConfigureAwait(false);
            // The finally deletes the temporary zip after the upload steps succeed, are cancelled
            // or fail.
            try
            {
                string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
                long packageLength = new FileInfo(packageFilePath).Length;

                int chunkSize = getChunkSizeBytes();
                int totalNumberOfPackets = getTotalPacketCount(packageLength, chunkSize);

                // TotalPackageSizeBytes is the compressed zip length and TotalPayloadSizeBytes the
                // sum of the original files; the chunk count is based on the zip.
                SendPackageInitializeInformation information = new SendPackageInitializeInformation {
                                                                                                         TotalPackageSizeBytes = packageLength,
                                                                                                         TotalPayloadSizeBytes = payloadLength,
                                                                                                         ClientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly),
                                                                                                         ClientVersionNumber = getSomeAssembly().GetName().Version?.ToString(),
                                                                                                         ClientLicenseKey = _configuration?.ClientLicenseKey,
                                                                                                         ClientMachineName = _configuration?.ClientMachineName,
                                                                                                         TotalNumberOfPackets = totalNumberOfPackets,
                                                                                                         FileCount = files.Length
                                                                                                     };

                Trace.TraceInformation("About to transfer package with {0} files, package size = {1:0,0}, payload size = {2:0,0}, total number of packets = {3}.", files.Length, packageLength, payloadLength, information.TotalNumberOfPackets);

                SendPackageInitializeResult initializeResult;
                try
                {
                    initializeResult = await restClient
                        .PostAsync<SendPackageInitializeInformation, SendPackageInitializeResult>(
                            "send-package-initialize",
                            information,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (HostingServiceException exception) when (isPackageEndpointUnavailable(exception))
                {
                    // Only this marker exception triggers the fallback in SendFilesAsync; other
                    // status codes and errors propagate unchanged.
                    throw new PackageUploadUnavailableException(exception);
                }

                string uniqueToken = initializeResult.UniqueToken;

                if (string.IsNullOrWhiteSpace(uniqueToken))
                {
                    throw new InvalidOperationException("Paket-Upload konnte nicht initialisiert werden (Token fehlt).");
                }

                return await transferLocalFileInChunksAsync(
                    retryCounter,
                    restClient,
                    packageFilePath,
                    uniqueToken,
                    "send-package-transfer-stream",
                    HostingClientUploadProgressPhase.UploadingPackage,
                    information.TotalNumberOfPackets,
                    packageLength,
                    files.Length,
                    progressNotify,
                    cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                if (File.Exists(packageFilePath))
                {
                    File.Delete(packageFilePath);
                }
            }
        }

        /// <summary>
        /// Streams a local file to endpointName in chunks numbered from 0, reporting progress
        /// before the first chunk and after each one. Returns true when the notifier asks to cancel
        /// between chunks, and false after the end of the file.
        /// </summary>
        private async Task<bool> transferLocalFileInChunksAsync(
            TransferRetryCounter retryCounter,
            HostingRestClient restClient,
            string localFilePath,
            string uniqueToken,
            string endpointName,
            HostingClientUploadProgressPhase progressPhase,
            int totalNumberOfPackets,
            long totalBytes,
            int totalFiles,
            IClientProgressNotify progressNotify,
            CancellationToken cancellationToken)
        {
            int chunkSize = getChunkSizeBytes();

            using FileStream fs = new FileStream(localFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, chunkSize, FileOptions.SequentialScan | FileOptions.Asynchronous);
            // One buffer is reused for every read. This works because each chunk send is awaited
            // before the next read overwrites the buffer.
            byte[] buffer = new byte[chunkSize];

            int currentPacketNumber = 0;
            long processedBytes = 0;
            reportUploadProgress(progressNotify, progressPhase, 0, totalBytes, 0, totalFiles);
            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (checkWantCancel(progressNotify))
                {
                    return true;
                }

                int readCount = await fs.ReadAsync(buffer, cancellationToken).ConfigureAwait(false);
                // An empty file is announced as one packet, which is then sent empty.
                if (readCount <= 0 && currentPacketNumber > 0)
                {
                    break;
                }

                byte[] bytesToTransfer;
                // A full read sends the buffer directly. A short read is copied into an exact-size
                // array so the request carries only the bytes read, for example the last 512 KiB
                // of a 2.5 MiB file; an empty file sends a zero-length array.
                if (readCount == buffer.Length)
                {
                    bytesToTransfer = buffer;
                }
                else
                {
                    bytesToTransfer = new byte[readCount];
                    Buffer.BlockCopy(buffer, 0, bytesToTransfer, 0, readCount);
                }

                // The final packet is found by comparing its number with the announced count, not
                // by reaching the end of the file.
                bool isFinalPacket = currentPacketNumber == totalNumberOfPackets - 1;
                // For packages, the server-processing phase is reported just before the last chunk
                // is sent, so the caller sees it while that final request is pending.
                if (isFinalPacket && progressPhase == HostingClientUploadProgressPhase.UploadingPackage)
                {
                    reportUploadProgress(
                        progressNotify,
                        HostingClientUploadProgressPhase.ProcessingOnServer,
                        totalBytes,
                        totalBytes,
                        totalFiles,
                        totalFiles);
                }

                // Throws once its retry limits are exceeded; the exception then leaves this
                // method, and the using declaration closes the file stream.
                await safeTransferBytesAsync(
                    retryCounter,
                    restClient,
                    uniqueToken,
                    endpointName,
                    bytesToTransfer,
                    currentPacketNumber,
                    totalNumberOfPackets,
                    cancellationToken).ConfigureAwait(false);

                processedBytes += readCount;
                // Files count as processed only once the final packet is through; until then 0 is
                // reported.
                reportUploadProgress(
                    progressNotify,
                    progressPhase,
                    processedBytes,
                    totalBytes,
                    isFinalPacket ? totalFiles : 0,
                    totalFiles);

                currentPacketNumber++;
            }
            return false;
        }

        /// <summary>
        /// Writes a zip to the temp folder with one entry per file, named by position
        /// (files/00000000.bin, files/00000001.bin and so on), plus a manifest.json listing each
        /// entry name, remote path and length. Returns the zip path, and the caller deletes the
        /// file.
        /// </summary>
        private static async Task<string> createUploadPackageAsync(
            HostingClientFilePathInfo[] files,
            long payloadLength,
            IClientProgressNotify progressNotify,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // A new GUID in the name keeps packages from colliding, since ZipFile.Open in Create
            // mode fails on an existing file.
            string packageFilePath = Path.Combine(Path.GetTempPath(), $"hosting-upload-{Guid.NewGuid():N}.zip");
            List<PackageUploadManifestFile> manifestFiles = new List<PackageUploadManifestFile>();
            long processedBytes = 0;

            reportUploadProgress(progressNotify, HostingClientUploadProgressPhase.PreparingPackage, 0, payloadLength, 0, files.Length);

            using (ZipArchive archive = ZipFile.Open(packageFilePath, ZipArchiveMode.Create))
            {
                for (int index = 0; index < files.Length; index++)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    HostingClientFilePathInfo file = files[index];
                    // Entry names depend only on position, so remote paths never need to be valid
                    // zip entry names; the manifest maps them back.
                    string entryName = $"files/{index:00000000}.bin";
                    string localFilePath = file.LocalFilePath;
                    if (string.IsNullOrWhiteSpace(localFilePath))
                    {
                        throw new ArgumentException("Lokaler Dateipfad fehlt.", nameof(files));
                    }

                    if (string.IsNullOrWhiteSpace(file.RemoteFilePath))
                    {
                        throw new ArgumentException("Remote-Dateipfad fehlt.", nameof(files));
                    }

                    FileInfo localFileInfo = new FileInfo(localFilePath);
                    // The length is taken from disk before copying, and it is the value the
                    // manifest reports for the entry.
                    manifestFiles.Add(new PackageUploadManifestFile {
                                                                         EntryName = entryName,
                                                                         RemoteFilePath = file.RemoteFilePath,
                                                                         Length = localFileInfo.Length
                                                                     });

                    // A ZipArchive in Create mode allows only one entry stream to be open at a
                    // time. The using declarations dispose the streams at the end of each
                    // loop pass, before the next CreateEntry call.
                    ZipArchiveEntry entry = archive.CreateEntry(entryName, CompressionLevel.Fastest);
                    using FileStream sourceStream = new FileStream(localFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 1024 * 1024, FileOptions.SequentialScan | FileOptions.Asynchronous);
                    using Stream targetStream = entry.Open();
                    // The callback adds each copied block to the running byte total. During the
                    // copy, the processed-file count is the index, which is the number of files
                    // already finished.
                    await copyToWithProgressAsync(sourceStream, targetStream, copiedBytes =>
                    {
                        processedBytes += copiedBytes;
                        reportUploadProgress(progressNotify, HostingClientUploadProgressPhase.PreparingPackage, processedBytes, payloadLength, index, files.Length);
                    }, cancellationToken).ConfigureAwait(false);

                    // After the copy, the current file counts as done.
                    reportUploadProgress(progressNotify, HostingClientUploadProgressPhase.PreparingPackage, processedBytes, payloadLength, index + 1, files.Length);
                }

                // The manifest is written last, after every file entry stream is closed. The using
                // declarations close the writer and its stream at the end of the archive block,
                // just before the archive itself is finished on disposal.
                ZipArchiveEntry manifestEntry = archive.CreateEntry(PackageManifestEntryName, CompressionLevel.Fastest);
                using Stream manifestStream = manifestEntry.Open();
                using StreamWriter writer = new StreamWriter(manifestStream, new UTF8Encoding(false));
                // Serialized with default System.Text.Json settings, so property names keep their
                // C# spelling (EntryName, RemoteFilePath, Length), and written as UTF-8 without a
                // byte order mark.
                await writer.WriteAsync(JsonSerializer.Serialize(new PackageUploadManifest { Files = manifestFiles.ToArray() })).ConfigureAwait(false);
            }

            return packageFilePath;
        }

        /// <summary>
        /// Chunk size from the configuration; null or non-positive values fall back to 1 MiB. The
        /// same value sizes the read buffer and the packet count, and the two must agree.
        /// </summary>
        private int getChunkSizeBytes()
        {
            int chunkSize = _configuration?.ChunkSizeBytes ?? 1024 * 1024;
            return chunkSize > 0 ? chunkSize : 1024 * 1024;
        }

        /// <summary>
        /// At most this many files go into one package; the default is 50 when the value is unset
        /// or not positive.
        /// </summary>
        private int getMaxPackageFileCount()
        {
            int maxFileCount = _configuration?.MaxPackageFileCount ?? 50;
            return maxFileCount > 0 ? maxFileCount : 50;
        }

        /// <summary>
        /// Payload limit per package in bytes, measured on the original files rather than the zip;
        /// the default is 128 MiB when the value is unset or not positive.
        /// </summary>
        private long getMaxPackagePayloadBytes()
        {
            long maxPayloadBytes = _configuration?.MaxPackagePayloadBytes ?? 128L * 1024L * 1024L;
            return maxPayloadBytes > 0 ? maxPayloadBytes : 128L * 1024L * 1024L;
        }

        /// <summary>
        /// Sum of the local file lengths. A blank path throws ArgumentException, and a missing file
        /// throws from FileInfo.Length.
        /// </summary>
        private static long getTotalPayloadLength(IEnumerable<HostingClientFilePathInfo> files)
        {
            return files.Sum(file =>
            {
                if (string.IsNullOrWhiteSpace(file.LocalFilePath))
                {
                    throw new ArgumentException("Lokaler Dateipfad fehlt.", nameof(files));
                }

                return new FileInfo(file.LocalFilePath).Length;
            });
        }

        /// <summary>
        /// Only notifiers that accept upload progress get wrapped. Any other notifier, or null, is
        /// passed through unchanged so that cancel checks still reach it.
        /// </summary>
        private static IClientProgressNotify createBatchUploadProgressNotify(
            IClientProgressNotify progressNotify,
            long completedPayloadBytes,
            long totalPayloadBytes,
            int completedFileCount,
            int totalFileCount,
            long batchPayloadBytes,
            int batchFileCount)
        {
            if (progressNotify is not IClientUploadProgressNotify uploadProgressNotify)
            {
                return progressNotify;
            }

            return new BatchUploadProgressNotify(
                uploadProgressNotify,
                completedPayloadBytes,
                totalPayloadBytes,
                completedFileCount,
                totalFileCount,
                batchPayloadBytes,
                batchFileCount);
        }

        private static int getTotalPacketCount(long length, int chunkSize)
        {
            // Ceiling division done in double, with at least one packet, so even an empty file
            // gets one send.
            return Math.Max(1, (int)Math.Ceiling(length / (double)chunkSize));
        }

        /// <summary>
        /// Copies in 1 MiB blocks and calls progress with the byte count after each write, until a
        /// read returns zero.
        /// </summary>
        private static async Task copyToWithProgressAsync(
            Stream sourceStream,
            Stream targetStream,
            Action<int> progress,
            CancellationToken cancellationToken)
        {
            byte[] buffer = new byte[1024 * 1024];
            while (true)
            {
                int read = await sourceStream.ReadAsync(buffer, cancellationToken).ConfigureAwait(false);
                if (read <= 0)
                {
                    break;
                }

                await targetStream.WriteAsync(buffer.AsMemory(0, read), cancellationToken).ConfigureAwait(false);
                progress(read);
            }
        }

        /// <summary>
        /// Sends a progress snapshot only to notifiers that implement IClientUploadProgressNotify;
        /// a null or plain notifier gets nothing. The configured fallback notifier is used only for
        /// cancel checks, never here.
        /// </summary>
        private static void reportUploadProgress(
            IClientProgressNotify progressNotify,
            HostingClientUploadProgressPhase phase,
            long processedBytes,
            long totalBytes,
            int processedFiles,
            int totalFiles)
        {
            if (progressNotify is not IClientUploadProgressNotify uploadProgressNotify)
            {
                return;
            }

            uploadProgressNotify.ReportUploadProgress(new HostingClientUploadProgressInfo
                                                       {
                                                           Phase = phase,
                                                           ProcessedBytes = processedBytes,
                                                           TotalBytes = totalBytes,
                                                           ProcessedFiles = processedFiles,
                                                           TotalFiles = totalFiles
                                                       });
        }

        /// <summary>
        /// A 404, 405 or 501 on package initialize is taken to mean the server has no package
        /// support.
        /// </summary>
        private static bool isPackageEndpointUnavailable(HostingServiceException exception)
        {
            return exception.StatusCode == HttpStatusCode.NotFound ||
                   exception.StatusCode == HttpStatusCode.MethodNotAllowed ||
                   exception.StatusCode == HttpStatusCode.NotImplemented;
        }

        /// <summary>
        /// Internal marker that carries the original service exception. It never leaves
        /// SendFilesAsync, because the catch there turns it into the fallback.
        /// </summary>
        private sealed class PackageUploadUnavailableException : Exception
        {
            public PackageUploadUnavailableException(HostingServiceException innerException)
                : base("Package upload is unavailable on this endpoint.", innerException)
            {
            }
        }

        /// <summary>
        /// Sends one chunk, retrying transient failures after a 5 second pause. A chunk is tried at
        /// most five times (the first try plus four retries). The call fails once the shared
        /// counter passes 40 retries across all chunks, and cancellation is never retried.
        /// </summary>
        private async Task safeTransferBytesAsync(
            TransferRetryCounter retryCounter,
            HostingRestClient restClient,
            string uniqueToken,
            string endpointName,
            byte[] bytesToTransfer,
            int currentPacketNumber,
            int totalNumberOfPackets,
            CancellationToken cancellationToken)
        {
            int retryCount = 0;

            // The version values are computed once per chunk, before the retry loop, so every
            // attempt sends the same data.
            string pathToCurrentlyExecutingAssembly = getSomeAssembly().Location;
            DateTime clientVersionDate = File.GetLastWriteTime(pathToCurrentlyExecutingAssembly);
            string clientVersionNumber = getSomeAssembly().GetName().Version?.ToString();

            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    Trace.TraceInformation("About to transfer chunk with {0} bytes, packet number {1} of {2}.", bytesToTransfer.Length, currentPacketNumber, totalNumberOfPackets);

                    // The form fields name the upload token and packet number. The version date
                    // uses the round-trip "O" format with the invariant culture, so its text does
                    // not depend on local settings.
                    await restClient.PostMultipartAsync<SendFileTransferResult>(
                            endpointName,
                            new Dictionary<string, string> {
                                                               ["uniqueToken"] = uniqueToken,
                                                               ["packetNumber"] = currentPacketNumber.ToString(CultureInfo.InvariantCulture),
                                                               ["clientVersionNumber"] = clientVersionNumber ?? string.Empty,
                                                               ["clientVersionDate"] = clientVersionDate.ToString("O", CultureInfo.InvariantCulture)
                                                           },
                            "chunk",
                            bytesToTransfer,
                            "chunk.bin",
                            "application/octet-stream",
                            null,
                            cancellationToken)
                        .ConfigureAwait(false);

                    Trace.TraceInformation("Successfully transfered chunk with {0} bytes, packet number {1} of {2}.", bytesToTransfer.Length, currentPacketNumber, totalNumberOfPackets);
                    // The result body is not used; success means the request returned without an
                    // exception.
                    break;
                }
                catch (Exception exception) when (!cancellationToken.IsCancellationRequested && IsTransientTransferException(exception))
                {
                    Trace.TraceInformation("Caught exception during transfer chunk with {0} bytes, packet number {1} of {2}: {3}", bytesToTransfer.Length, currentPacketNumber, totalNumberOfPackets, exception);
                    retryCount++;
                    retryCounter.TotalRetryCount++;
                    // Example: the fifth consecutive failure of one chunk raises retryCount to 5,
                    // which exceeds the limit of 4, so the exception is rethrown without waiting.
                    if (retryCount > MaxRetriesPerChunckCount)
                    {
                        Trace.TraceInformation("More than the allowed number of errors per chunk occurred ({0}). Forwarding exception.", MaxRetriesPerChunckCount);
                        throw;
                    }
                    // The total is shared through retryCounter, so the 41st retry in one
                    // SendFilesAsync call ends it even when every chunk stayed under its own
                    // limit.
                    if (retryCounter.TotalRetryCount > MaxTotalRetriesCount)
                    {
                        Trace.TraceInformation("More than the allowed number of total errors occurred ({0}). Forwarding exception.", MaxTotalRetriesCount);
                        throw;
                    }

                    Trace.TraceInformation("Waiting for {0} before retrying again to upload chunk.", RetryChunkErrorPauseTime);
                    // The pause honours the token; a cancel during the wait throws out of this
                    // catch block and ends the upload.
                    await Task.Delay(RetryChunkErrorPauseTime, cancellationToken).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Network-level errors always count as transient, and so do HttpClient timeouts, which
        /// surface as TaskCanceledException. For service errors, a missing status, 404, 408, 429
        /// and any 5xx are retried, while other status codes are not.
        /// </summary>
        private static bool IsTransientTransferException(Exception exception)
        {
            if (exception is WebException || exception is HttpRequestException || exception is TaskCanceledException)
            {
                return true;
            }

            if (exception is HostingServiceException hostingServiceException)
            {
                return hostingServiceException.StatusCode == null ||
                       hostingServiceException.StatusCode == HttpStatusCode.NotFound ||
                       hostingServiceException.StatusCode == HttpStatusCode.RequestTimeout ||
                       hostingServiceException.StatusCode == (HttpStatusCode)429 ||
                       hostingServiceException.StatusCode >= HttpStatusCode.InternalServerError;
            }

            return false;
        }

        private static Assembly getSomeAssembly()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            Assembly assembly2 = Assembly.GetExecutingAssembly();
            if (assembly != null && !(assembly.FullName ?? string.Empty).Contains("ReSharper", StringComparison.OrdinalIgnoreCase))
            {
                return assembly;
            }

            return assembly2;
        }

        /// <summary>
        /// Removes remote files in one request. Unlike most requests here, it carries no client
        /// version fields.
        /// </summary>
        public async Task RemoveFilesAsync(string[] remoteFilePaths, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    // ToArray copies the caller's array; a null array throws inside the try and is
                    // wrapped like any other failure.
                    RemoveFilesInformation information = new RemoveFilesInformation
                    {
                        FilePathsOnServer = remoteFilePaths.ToArray()
                    };

                    await getRestClient()
                        .PostAsync<RemoveFilesInformation, RemoveFilesResult>(
                            "remove-files",
                            information,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                    return;
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// Removes remote folders in one request, with onlyIfEmpty forwarded unchanged to the
        /// server.
        /// </summary>
        public async Task RemoveFoldersAsync(string[] remoteFolderPaths, bool onlyIfEmpty, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                await Expect100ContinueProtect.DoExpect100ContinueProtectAsync(async () =>
                {
                    RemoveFoldersInformation information = new RemoveFoldersInformation
                                                         {
                                                             FolderPathsOnServer = remoteFolderPaths.ToArray(),
                                                             OnlyIfEmpty = onlyIfEmpty
                                                         };

                    await getRestClient()
                        .PostAsync<RemoveFoldersInformation, RemoveFoldersResult>(
                            "remove-folders",
                            information,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);

                    return;
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new Exception(cleanupServiceExceptionMessage(exception), exception);
            }
        }

        /// <summary>
        /// The explicit notifier wins. Without one, the configured notifier is asked, and with
        /// neither the answer is false.
        /// </summary>
        private bool checkWantCancel(IClientProgressNotify progressNotify)
        {
            return (progressNotify ?? _configuration?.ProgressNotify)?.WantCancel ?? false;
        }

        /// <summary>
        /// Reference holder for the total retry count, passed through the async upload helpers.
        /// Async methods cannot take ref parameters, so a shared object carries the count.
        /// </summary>
        private sealed class TransferRetryCounter
        {
            public int TotalRetryCount { get; set; }
        }

        /// <summary>
        /// Root object of the manifest.json inside each package.
        /// </summary>
        private sealed class PackageUploadManifest
        {
            public PackageUploadManifestFile[] Files { get; set; } = Array.Empty<PackageUploadManifestFile>();
        }

        /// <summary>
        /// One manifest row: the entry name in the zip, the target path on the server and the
        /// original length in bytes.
        /// </summary>
        private sealed class PackageUploadManifestFile
        {
            public string EntryName { get; set; }
            public string RemoteFilePath { get; set; }
            public long Length { get; set; }
        }

        /// <summary>
        /// Turns the progress of one batch into progress of the whole upload by adding the bytes
        /// and files of earlier batches, and forwards cancel requests to the wrapped notifier.
        /// </summary>
        private sealed class BatchUploadProgressNotify : IClientUploadProgressNotify
        {
            private readonly IClientUploadProgressNotify _progressNotify;
            private readonly long _completedPayloadBytes;
            private readonly long _totalPayloadBytes;
            private readonly int _completedFileCount;
            private readonly int _totalFileCount;
            private readonly long _batchPayloadBytes;
            private readonly int _batchFileCount;

            public BatchUploadProgressNotify(
                IClientUploadProgressNotify progressNotify,
                long completedPayloadBytes,
                long totalPayloadBytes,
                int completedFileCount,
                int totalFileCount,
                long batchPayloadBytes,
                int batchFileCount)
            {
                _progressNotify = progressNotify;
                _completedPayloadBytes = completedPayloadBytes;
                _totalPayloadBytes = totalPayloadBytes;
                _completedFileCount = completedFileCount;
                _totalFileCount = totalFileCount;
                _batchPayloadBytes = batchPayloadBytes;
                _batchFileCount = batchFileCount;
            }

            /// <summary>
            /// Cancel requests go to the wrapped notifier, so checkWantCancel sees the caller's
            /// answer through the wrapper.
            /// </summary>
            public bool WantCancel => _progressNotify.WantCancel;

            public void ReportUploadProgress(HostingClientUploadProgressInfo progress)
            {
                // Bytes and files are capped at the overall totals. Example: 100 bytes and 2 files
                // finished before, a batch of 120 bytes and 3 files, and totals of 300 bytes and 6
                // files. A package report of 70 of 140 zip bytes scales to 60, giving 160 bytes,
                // and a report of 3 files gives 5.
                long processedBytes = Math.Min(_totalPayloadBytes, _completedPayloadBytes + getBatchProcessedPayloadBytes(progress));
                // Negative file counts count as 0, and a batch can add at most its own file count.
                int processedFiles = Math.Min(
                    _totalFileCount,
                    _completedFileCount + Math.Min(_batchFileCount, Math.Max(0, progress.ProcessedFiles)));

                _progressNotify.ReportUploadProgress(new HostingClientUploadProgressInfo
                {
                    Phase = progress.Phase,
                    ProcessedBytes = processedBytes,
                    TotalBytes = _totalPayloadBytes,
                    ProcessedFiles = processedFiles,
                    TotalFiles = _totalFileCount
                });
            }

            /// <summary>
            /// Preparation counts as no bytes, so the overall byte count stays at the earlier
            /// batches while zipping. Server processing counts as the whole batch. Zip upload bytes
            /// are scaled from zip size to payload size, and a plain file upload already counts
            /// payload bytes, so it is only clamped.
            /// </summary>
            private long getBatchProcessedPayloadBytes(HostingClientUploadProgressInfo progress)
            {
                return progress.Phase switch
                {
                    HostingClientUploadProgressPhase.PreparingPackage => 0,
                    HostingClientUploadProgressPhase.ProcessingOnServer => _batchPayloadBytes,
                    HostingClientUploadProgressPhase.UploadingPackage => scaleProcessedBytes(progress.ProcessedBytes, progress.TotalBytes, _batchPayloadBytes),
                    HostingClientUploadProgressPhase.UploadingFile => Math.Min(_batchPayloadBytes, Math.Max(0, progress.ProcessedBytes)),
                    _ => 0
                };
            }

            /// <summary>
            /// Proportional mapping with rounding. Non-positive inputs give 0, and a finished
            /// source gives the full target. Example: 70 of 140 with a target of 120 gives 60.
            /// </summary>
            private static long scaleProcessedBytes(long processedBytes, long totalBytes, long targetTotalBytes)
            {
                if (processedBytes <= 0 || totalBytes <= 0 || targetTotalBytes <= 0)
                {
                    return 0;
                }

                if (processedBytes >= totalBytes)
                {
                    return targetTotalBytes;
                }

                return Math.Min(targetTotalBytes, (long)Math.Round(processedBytes / (double)totalBytes * targetTotalBytes));
            }
        }

    }
}
