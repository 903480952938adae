// Stand-in for the batch file operations that Rebex's FTP and SFTP clients share: listing with
// masks, recursive upload, download and delete. The derived clients supply the single-item
// operations on top of FluentFTP or SSH.NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Rebex.IO;

namespace Rebex.Net
{
    public abstract class FileTransferClient : IFtp
    {
        private CancellationTokenSource _abort = new CancellationTokenSource();

        public Encoding Encoding { get; set; } = Encoding.UTF8;

        public ILogWriter LogWriter { get; set; }

        // ----------------------------------------------------------------
        // Single-item operations of the protocol.

        internal abstract Task<List<FileSystemItem>> ListCoreAsync(string folderPath, CancellationToken cancellationToken);

        /// <summary>The item at the path, or null when there is none.</summary>
        internal abstract Task<FileSystemItem> GetItemCoreAsync(string path, CancellationToken cancellationToken);

        internal abstract Task PutCoreAsync(Stream source, string remotePath, CancellationToken cancellationToken);

        internal abstract Task GetCoreAsync(string remotePath, Stream target, CancellationToken cancellationToken);

        internal abstract Task CreateDirectoryCoreAsync(string path, CancellationToken cancellationToken);

        internal abstract Task DeleteFileCoreAsync(string path, CancellationToken cancellationToken);

        /// <summary>Removes a folder that is already empty.</summary>
        internal abstract Task DeleteEmptyDirectoryCoreAsync(string path, CancellationToken cancellationToken);

        /// <summary>Turns an exception of the underlying library into this client's exception type.</summary>
        internal abstract Exception MapException(Exception exception, bool aborted);

        // Hooks for the events of the derived clients.
        internal virtual void OnTraversing(FileSystemItem item, long filesTotal) { }

        internal virtual void OnDeleted(FileSystemItem item, long filesDeleted, long filesTotal) { }

        internal virtual void OnSkippedExisting(string localPath, string remotePath) { }

        // ----------------------------------------------------------------

        /// <summary>
        /// Runs one operation with the caller's token joined to the abort token, and maps what the
        /// underlying library throws.
        /// </summary>
        internal async Task<T> RunAsync<T>(Func<CancellationToken, Task<T>> operation, CancellationToken cancellationToken)
        {
            var abort = _abort;
            using var linked = CancellationTokenSource.CreateLinkedTokenSource(abort.Token, cancellationToken);
            try
            {
                return await operation(linked.Token).ConfigureAwait(false);
            }
            catch (Exception x) when (!(x is FtpException || x is SftpException ||
                                         (x is InvalidOperationException && !(x is ObjectDisposedException))))
            {
                var aborted = linked.IsCancellationRequested;
                throw MapException(x, aborted);
            }
            finally
            {
                // An abort ends only the operation it hit; the next one starts with a fresh token.
                if (abort.IsCancellationRequested)
                {
                    Interlocked.CompareExchange(ref _abort, new CancellationTokenSource(), abort);
                }
            }
        }

        internal Task RunAsync(Func<CancellationToken, Task> operation, CancellationToken cancellationToken) =>
            RunAsync<bool>(async ct =>
            {
                await operation(ct).ConfigureAwait(false);
                return true;
            }, cancellationToken);

        /// <summary>Stops the running operation; it fails with the OperationAborted status.</summary>
        internal void AbortCurrent() => _abort.Cancel();

        internal void Log(LogLevel level, string area, string message)
        {
            var writer = LogWriter;
            if (writer != null && level >= writer.Level)
            {
                writer.Write(level, GetType(), area, message);
            }
        }

        // ----------------------------------------------------------------
        // Paths.

        internal static string CombineRemote(string folder, string name)
        {
            if (string.IsNullOrEmpty(folder)) return name;
            return folder.TrimEnd('/') + "/" + name;
        }

        internal static bool HasMask(string name) => name.IndexOf('*') >= 0 || name.IndexOf('?') >= 0;

        internal static void SplitRemote(string path, out string folder, out string name)
        {
            var trimmed = path.Length > 1 ? path.TrimEnd('/') : path;
            var slash = trimmed.LastIndexOf('/');
            if (slash < 0)
            {
                folder = string.Empty;
                name = trimmed;
            }
            else
            {
                folder = slash == 0 ? "/" : trimmed.Substring(0, slash);
                name = trimmed.Substring(slash + 1);
            }
        }

        internal static bool MatchesMask(string name, string mask)
        {
            if (mask == "*" || mask == "*.*") return true;
            var pattern = "^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase);
        }

        // ----------------------------------------------------------------
        // Batch operations.

        /// <summary>
        /// Items for a path: with a mask in the last part, the matching items of its folder; for a
        /// folder, its content; for a file, the file itself. Recursive adds everything below the
        /// folders found.
        /// </summary>
        internal async Task<FileSystemItemCollection> GetItemsCoreAsync(string path, TraversalMode mode, CancellationToken cancellationToken)
        {
            var result = new FileSystemItemCollection();
            foreach (var item in await resolveAsync(path, cancellationToken).ConfigureAwait(false))
            {
                result.Add(item);
                if (item.IsDirectory && mode == TraversalMode.Recursive)
                {
                    await addBelowAsync(item.Path, result, cancellationToken).ConfigureAwait(false);
                }
            }

            return result;
        }

        private async Task addBelowAsync(string folderPath, FileSystemItemCollection result, CancellationToken cancellationToken)
        {
            foreach (var item in await ListCoreAsync(folderPath, cancellationToken).ConfigureAwait(false))
            {
                cancellationToken.ThrowIfCancellationRequested();
                result.Add(item);
                if (item.IsDirectory)
                {
                    await addBelowAsync(item.Path, result, cancellationToken).ConfigureAwait(false);
                }
            }
        }

        /// <summary>The items the path names directly, and the folder they are relative to.</summary>
        private async Task<List<FileSystemItem>> resolveAsync(string path, CancellationToken cancellationToken)
        {
            SplitRemote(path, out var folder, out var name);
            if (HasMask(name))
            {
                return (await ListCoreAsync(folder, cancellationToken).ConfigureAwait(false))
                    .Where(i => MatchesMask(i.Name, name)).ToList();
            }

            var item = await GetItemCoreAsync(path, cancellationToken).ConfigureAwait(false);
            if (item == null)
            {
                throw MapException(new FileNotFoundException($"Path '{path}' does not exist."), false);
            }

            return item.IsDirectory
                ? await ListCoreAsync(item.Path, cancellationToken).ConfigureAwait(false)
                : new List<FileSystemItem> { item };
        }

        /// <summary>
        /// Uploads local items into the remote folder: a path with a mask uploads the matching
        /// items of its folder, a folder path the folder itself, a file path the file. Recursive
        /// takes the subfolders along; missing remote folders are created.
        /// </summary>
        internal async Task UploadCoreAsync(string sourcePath, string targetFolder, TraversalMode mode,
            ActionOnExistingFiles actionOnExistingFiles, CancellationToken cancellationToken)
        {
            var localFolder = Path.GetDirectoryName(sourcePath) ?? string.Empty;
            var localName = Path.GetFileName(sourcePath);

            IEnumerable<string> entries;
            if (HasMask(localName))
            {
                entries = Directory.EnumerateFileSystemEntries(localFolder, localName);
            }
            else if (Directory.Exists(sourcePath) || File.Exists(sourcePath))
            {
                entries = new[] { sourcePath };
            }
            else
            {
                throw MapException(new FileNotFoundException($"Local path '{sourcePath}' does not exist."), false);
            }

            await ensureRemoteFolderAsync(targetFolder, cancellationToken).ConfigureAwait(false);

            long count = 0;
            foreach (var entry in entries.OrderBy(e => e, StringComparer.Ordinal))
            {
                count = await uploadEntryAsync(entry, targetFolder, mode, actionOnExistingFiles, count, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task<long> uploadEntryAsync(string localPath, string remoteFolder, TraversalMode mode,
            ActionOnExistingFiles actionOnExistingFiles, long count, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var remotePath = CombineRemote(remoteFolder, Path.GetFileName(localPath));

            if (Directory.Exists(localPath))
            {
                if (mode != TraversalMode.Recursive) return count;

                await ensureRemoteFolderAsync(remotePath, cancellationToken).ConfigureAwait(false);
                foreach (var child in Directory.EnumerateFileSystemEntries(localPath).OrderBy(e => e, StringComparer.Ordinal))
                {
                    count = await uploadEntryAsync(child, remotePath, mode, actionOnExistingFiles, count, cancellationToken).ConfigureAwait(false);
                }

                return count;
            }

            var existing = actionOnExistingFiles == ActionOnExistingFiles.OverwriteAll
                ? null
                : await GetItemCoreAsync(remotePath, cancellationToken).ConfigureAwait(false);
            if (existing != null)
            {
                if (actionOnExistingFiles == ActionOnExistingFiles.SkipAll)
                {
                    OnSkippedExisting(localPath, remotePath);
                    return count;
                }

                throw MapException(new IOException($"Remote file '{remotePath}' already exists."), false);
            }

            count++;
            OnTraversing(new FileSystemItem(remotePath, Path.GetFileName(localPath), false, new FileInfo(localPath).Length, null), count);
            using (var stream = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                await PutCoreAsync(stream, remotePath, cancellationToken).ConfigureAwait(false);
            }

            return count;
        }

        private async Task ensureRemoteFolderAsync(string remoteFolder, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(remoteFolder) || remoteFolder == "/") return;

            var item = await GetItemCoreAsync(remoteFolder, cancellationToken).ConfigureAwait(false);
            if (item != null && item.IsDirectory) return;

            SplitRemote(remoteFolder, out var parent, out _);
            await ensureRemoteFolderAsync(parent, cancellationToken).ConfigureAwait(false);
            await CreateDirectoryCoreAsync(remoteFolder, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Downloads the items the remote path names (see GetItems) into the local folder, keeping
        /// their paths relative to the folder they were found in.
        /// </summary>
        internal async Task DownloadCoreAsync(string remotePath, string localFolder, TraversalMode mode,
            ActionOnExistingFiles actionOnExistingFiles, CancellationToken cancellationToken)
        {
            SplitRemote(remotePath, out var folder, out var name);
            var baseFolder = folder;
            if (!HasMask(name))
            {
                var item = await GetItemCoreAsync(remotePath, cancellationToken).ConfigureAwait(false);
                if (item != null && item.IsDirectory) baseFolder = item.Path;
            }

            Directory.CreateDirectory(localFolder);
            var items = await GetItemsCoreAsync(remotePath, mode, cancellationToken).ConfigureAwait(false);
            long count = 0;
            foreach (var item in items)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var relative = item.Path.StartsWith(baseFolder, StringComparison.Ordinal)
                    ? item.Path.Substring(baseFolder.Length).TrimStart('/')
                    : item.Name;
                var localPath = Path.Combine(localFolder, relative.Replace('/', Path.DirectorySeparatorChar));

                if (item.IsDirectory)
                {
                    Directory.CreateDirectory(localPath);
                    continue;
                }

                if (File.Exists(localPath))
                {
                    if (actionOnExistingFiles == ActionOnExistingFiles.SkipAll)
                    {
                        OnSkippedExisting(localPath, item.Path);
                        continue;
                    }

                    if (actionOnExistingFiles == ActionOnExistingFiles.ThrowException)
                    {
                        throw MapException(new IOException($"Local file '{localPath}' already exists."), false);
                    }
                }

                count++;
                OnTraversing(item, count);
                Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                using var stream = new FileStream(localPath, FileMode.Create, FileAccess.Write, FileShare.None);
                await GetCoreAsync(item.Path, stream, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes what the path names: a file, or a folder with everything in it (Recursive), or the
        /// items matching a mask.
        /// </summary>
        internal async Task DeleteCoreAsync(string path, TraversalMode mode, CancellationToken cancellationToken)
        {
            SplitRemote(path, out _, out var name);
            List<FileSystemItem> targets;
            if (HasMask(name))
            {
                targets = await resolveAsync(path, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                var item = await GetItemCoreAsync(path, cancellationToken).ConfigureAwait(false)
                           ?? throw MapException(new FileNotFoundException($"Path '{path}' does not exist."), false);
                targets = new List<FileSystemItem> { item };
            }

            var all = new List<FileSystemItem>();
            foreach (var target in targets)
            {
                all.Add(target);
                if (target.IsDirectory && mode == TraversalMode.Recursive)
                {
                    var below = new FileSystemItemCollection();
                    await addBelowAsync(target.Path, below, cancellationToken).ConfigureAwait(false);
                    all.AddRange(below);
                }
            }

            long total = all.Count(i => !i.IsDirectory);
            long deleted = 0;
            // Deepest first, so each folder is empty when its turn comes.
            foreach (var item in all.OrderByDescending(i => i.Path.Count(c => c == '/')).ThenBy(i => i.IsDirectory))
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (item.IsDirectory)
                {
                    await DeleteEmptyDirectoryCoreAsync(item.Path, cancellationToken).ConfigureAwait(false);
                }
                else
                {
                    await DeleteFileCoreAsync(item.Path, cancellationToken).ConfigureAwait(false);
                    deleted++;
                    OnDeleted(item, deleted, total);
                }
            }
        }

        /// <summary>Reports on the calling thread, so progress events come in order.</summary>
        internal sealed class SyncProgress<T> : IProgress<T>
        {
            private readonly Action<T> _report;

            public SyncProgress(Action<T> report) => _report = report;

            public void Report(T value) => _report(value);
        }
    }
}
