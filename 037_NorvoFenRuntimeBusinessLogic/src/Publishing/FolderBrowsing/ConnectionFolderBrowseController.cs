using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Publishing.FolderBrowsing;

/// <summary>
/// Lists the folders of a publishing target below a start folder, so that the user can choose the
/// website's folder. Null when the protocol can't list folders; a failure is kept in
/// <see cref="FailedError"/> (not thrown); a cancel is thrown.
/// </summary>
public sealed class ConnectionFolderBrowseController
{
    private readonly WebPublishingServer _server;

    public ConnectionFolderBrowseController(IPhpCheckEnvironment? environment, WebPublishingServer server, IWwwAddressHolder? wwwAddressHolder, IWebRequestAbstractor? webRequestAbstractor)
    {
        _server = server ?? throw new ArgumentNullException(nameof(server));
    }

    public Exception? FailedError { get; private set; }

    /// <summary>The same as <see cref="BrowseAsync"/>, waiting for it (for a background worker).</summary>
    public FolderBrowseResultItem[]? Browse(string startFolder, Cancelable? cancelable, bool allowRoot) =>
        Task.Run(() => BrowseAsync(startFolder, cancelable, allowRoot)).GetAwaiter().GetResult();

    /// <summary>The folders directly below <paramref name="startFolder"/> ("" or "/" for the root, which only <paramref name="allowRoot"/> lists).</summary>
    public async Task<FolderBrowseResultItem[]?> BrowseAsync(string startFolder, Cancelable? cancelable, bool allowRoot, CancellationToken cancellationToken = default)
    {
        FailedError = null;
        try
        {
            var folder = string.IsNullOrWhiteSpace(startFolder) ? "/" : startFolder.Replace('\\', '/');
            if (folder == "/" && !allowRoot) return Array.Empty<FolderBrowseResultItem>();

            await using var engine = PublishingEngineFactory.Create(_server, null);
            if (!engine.Configuration.SupportsFolderBrowsing) return null;

            await engine.OpenAsync(new OpenInformation(), cancellationToken).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
            if (cancelable?.WantCancel() == true) throw new OperationCanceledException();

            var result = await engine.BrowseFolderChildFoldersAsync(new BrowseFolderChildFoldersInformation { RemoteFolderPath = folder }, cancellationToken).ConfigureAwait(false);
            await engine.CloseAsync(new CloseInformation(), cancellationToken).ConfigureAwait(false);

            return result.Folders
                .Select(f => new FolderBrowseResultItem { FolderName = f.FolderName, FolderPath = f.FolderPath, HasChildFolders = f.HasChildFolders })
                .OrderBy(f => f.FolderName, StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception x)
        {
            FailedError = x;
            return null;
        }
    }
}
