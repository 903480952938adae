using System.Diagnostics;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FileProtocol;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using SyvaZa.Runtime.Proxy;

namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>
/// Sends the job lists of a <see cref="PublishParameterInfo"/> to a target through the engines of
/// 001 SyvaZa.Runtime (file copy, FTP, FTPS, SFTP): opens the connection, sends the files into the
/// target folder (keeping their sub-folders), closes it, and remembers what was sent
/// (<see cref="PublishFileOperationManager"/>). The target is the project's publishing settings'
/// unless one is handed in.
/// </summary>
public sealed class PublishEngineManager : IAsyncDisposable, IDisposable, IPublishingEventSink
{
    private readonly WebProject _webProject;
    private readonly ILogTarget? _logTarget;
    private readonly IPublishEvents? _publishEvents;
    private readonly WebPublishingServer? _server;
    private BasePublishingEngine? _engine;

    public PublishEngineManager(WebProject webProject, ILogTarget? logTarget, IPublishEvents? publishEvents, WebPublishingServer? server = null)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        _logTarget = logTarget;
        _publishEvents = publishEvents;
        _server = server;
    }

    public WebPublishingServer Server => _server ?? _webProject.SettingsPublishing.PublishingServer;

    /// <summary>The files sent by the last <see cref="ProcessAsync"/>.</summary>
    public List<PublishFileOperationJobInfo> UploadedJobs { get; } = new();

    public void Process(PublishParameterInfo parameterInfo) =>
        Task.Run(() => ProcessAsync(parameterInfo)).GetAwaiter().GetResult();

    public async Task ProcessAsync(PublishParameterInfo parameterInfo, CancellationToken cancellationToken = default)
    {
        if (parameterInfo == null) throw new ArgumentNullException(nameof(parameterInfo));
        var server = Server;
        var jobs = parameterInfo.PageJobsToCopy.Concat(parameterInfo.NonPageJobsToCopy).ToList();
        UploadedJobs.Clear();

        _publishEvents?.OnPublishing(new PublishingEventArgs(server, jobs.Count));
        try
        {
            parameterInfo.PreAction?.Invoke(_webProject);
            if (jobs.Count == 0)
            {
                _logTarget?.Log("Es gibt keine geänderten Dateien zu veröffentlichen.");
            }
            else
            {
                PublishFileOperationManager.Enqueue(_webProject, jobs);
                _engine = PublishingEngineFactory.Create(server, this);
                await _engine.OpenAsync(new OpenInformation(), cancellationToken).ConfigureAwait(false);

                var send = new SendFileInformation();
                foreach (var job in jobs)
                {
                    var folder = Path.GetDirectoryName(job.RemoteRelativeFilePath.Replace('/', Path.DirectorySeparatorChar))?.Replace('\\', '/');
                    send.Files.Add(new SingleSendFileInformation
                    {
                        LocalFilePath = job.LocalFilePath,
                        RemoteFolderPath = combineRemote(server.ServerFolder, folder),
                        RemoteRelativeFilePathForSorting = job.RemoteRelativeFilePath,
                    });
                }

                send.CompressFilesIfAvailable = server.UseCompression;
                await _engine.SendFileAsync(send, cancellationToken).ConfigureAwait(false);
                await _engine.CloseAsync(new CloseInformation(), cancellationToken).ConfigureAwait(false);

                UploadedJobs.AddRange(jobs);
                using (var manager = new PublishFileOperationManager(_webProject, parameterInfo.StoreInformation))
                {
                    manager.MarkPublished(server, jobs);
                }

                foreach (var job in jobs.Where(j => !j.IsNew)) job.Delete();

                _logTarget?.Log($"{jobs.Count} Dateien veröffentlicht nach {server}.");
            }
        }
        catch (Exception x)
        {
            _logTarget?.LogError($"Das Veröffentlichen nach {server} ist fehlgeschlagen: {x.Message}");
            _publishEvents?.OnPublished(new PublishedEventArgs(server, 0, x));
            throw;
        }

        _publishEvents?.OnPublished(new PublishedEventArgs(server, UploadedJobs.Count, null));
    }

    internal static string combineRemote(string? baseFolder, string? relativeFolder)
    {
        var b = (baseFolder ?? string.Empty).Replace('\\', '/').TrimEnd('/');
        if (string.IsNullOrEmpty(relativeFolder)) return b.Length == 0 ? "/" : b;
        return b + "/" + relativeFolder!.Trim('/');
    }

    void IPublishingEventSink.OnLog(object sender, PublishingEventSinkLogArgs args)
    {
    }

    void IPublishingEventSink.OnStartUpload(object sender, EventArgs args)
    {
    }

    void IPublishingEventSink.OnUploadProgress(object sender, EventArgs args)
    {
    }

    void IPublishingEventSink.OnEndUpload(object sender, PublishingEventSinkEndUploadArgs args)
    {
        var size = args.Files?.Sum(f => (long)f.FileSize) ?? 0;
        _publishEvents?.NotifyUploaded(size, args.TransferDuration);
    }

    void IPublishingEventSink.OnBatchUploadProgress(object sender, EventArgs args)
    {
    }

    public async ValueTask DisposeAsync()
    {
        var engine = _engine;
        _engine = null;
        if (engine != null) await engine.DisposeAsync().ConfigureAwait(false);
    }

    public void Dispose()
    {
        var engine = _engine;
        _engine = null;
        ((IDisposable?)engine)?.Dispose();
    }
}
