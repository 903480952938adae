/*
 * Base for queued operations that run without a build/publish performer. The client RunAsync
 * itself signals the start, runs the subclass work and then reports success; any exception is
 * logged and reported as an error instead. Reporting calls are forwarded to the host given in
 * Initialize. The outcome reaches ActionAfterFinished as null on success, otherwise as the
 * exception. Cancellation is handed to the subclass through NotifyWantCancel and is not enforced
 * here.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;

public abstract class CommonOperationItemBase : INonVisualBuildPublishPerformerClient,
                                                INonVisualBuildPublishPerformerHost, IDisposable
{
    /// <summary>
    /// Set by Initialize. Forwarding members tolerate null, so reports made before Initialize are
    /// dropped.
    /// </summary>
    private INonVisualBuildPublishPerformerHost _performerHost;

    public Action ActionBeforeStart { private get; set; }

    /// <summary>
    /// Gets null on success, the caught exception on failure, or a ZpMainException carrying the
    /// cancel reason.
    /// </summary>
    public Action<Exception> ActionAfterFinished { private get; set; }

    void INonVisualBuildPublishPerformerClient.Initialize(INonVisualBuildPublishPerformerHost performerHost)
    {
        _performerHost = performerHost;
    }

    String INonVisualBuildPublishPerformerClient.GetUniqueContentID()
    {
        return GetUniqueContentID();
    }

    bool INonVisualBuildPublishPerformerClient.AllowDuplicatesInQueue => AllowDuplicatesInQueue;

    async Task INonVisualBuildPublishPerformerClient.RunAsync(CancellationToken cancellationToken)
    {
        try
        {
            // The start is signalled inside the try, so an exception thrown by ActionBeforeStart
            // is also reported as an error.
            this.NotifyStarted();

            await RunAsync(cancellationToken)
                .ConfigureAwait(false);

            ((INonVisualBuildPublishPerformerHost)this).NotifySuccessfullyFinished(null);
        }
        catch (Exception error)
        {
            // Every exception from the work, including OperationCanceledException from the token,
            // ends here. It is logged as a warning and reported through NotifyError, so a failing
            // operation does not fault the returned task.
            error.LogWarn(null);

            ((INonVisualBuildPublishPerformerHost)this).NotifyError(error);
        }
    }

    void INonVisualBuildPublishPerformerClient.CancelProcessing(TimeSpan waitTime, String reason)
    {
        // Only the reason is passed on; the subclass decides how and when its work stops.
        NotifyWantCancel(reason);
    }

    String INonVisualBuildPublishPerformerHost.ProgressText { set => _performerHost?.ProgressText = value; }

    Int32 INonVisualBuildPublishPerformerHost.ProgressValue { set => _performerHost?.ProgressValue = value; }

    Int32 INonVisualBuildPublishPerformerHost.ProgressMaximum
    {
        get => _performerHost?.ProgressMaximum ?? 0; set => _performerHost?.ProgressMaximum = value;
    }

    Int32 INonVisualBuildPublishPerformerHost.ProgressMinimum
    {
        get => _performerHost?.ProgressMinimum ?? 0; set => _performerHost?.ProgressMinimum = value;
    }

    void INonVisualBuildPublishPerformerHost.NotifyUploaded(Int64 fileSize, TimeSpan duration)
    {
        _performerHost?.NotifyUploaded(fileSize, duration);
    }

    void INonVisualBuildPublishPerformerHost.LogWarning(string text)
    {
        _performerHost?.LogWarning(text);
    }

    void INonVisualBuildPublishPerformerHost.Log(String text)
    {
        _performerHost?.Log(text);
    }

    void INonVisualBuildPublishPerformerHost.Log(LogLevel level, string text)
    {
        _performerHost?.Log(level, text);
    }

    void INonVisualBuildPublishPerformerHost.LogError(String text)
    {
        _performerHost?.LogError(text);
    }

    void INonVisualBuildPublishPerformerHost.LogError(LogLevel level, string text)
    {
        _performerHost?.LogError(text);
    }

    void INonVisualBuildPublishPerformerHost.LogWarning(LogLevel level, string text)
    {
        _performerHost?.LogWarning(text);
    }

    string INonVisualBuildPublishPerformerHost.GetPrevLogMessage()
    {
        return _performerHost?.GetPrevLogMessage();
    }

    void INonVisualBuildPublishPerformerHost.WriteLogToFile()
    {
        _performerHost?.WriteLogToFile();
    }

    bool INonVisualBuildPublishPerformerHost.WantLogAutoBreak { set => _performerHost?.WantLogAutoBreak = value; }

    void INonVisualBuildPublishPerformerHost.PerformUpdateUI()
    {
        _performerHost?.PerformUpdateUI();
    }

    public void NotifyStarted()
    {
        _performerHost?.NotifyStarted();

        ActionBeforeStart?.Invoke();
    }

    void INonVisualBuildPublishPerformerHost.NotifySuccessfullyFinished(bool? isLast)
    {
        checkDisposePerformer();

        _performerHost?.NotifySuccessfullyFinished(isLast);

        // Success passes null, which lets the callback tell success from failure.
        ActionAfterFinished?.Invoke(null);
    }

    void INonVisualBuildPublishPerformerHost.NotifyUserCancelled(string reason)
    {
        checkDisposePerformer();

        _performerHost?.NotifyUserCancelled(reason);

        Action<Exception> action = ActionAfterFinished;

        if (action is not null)
        {
            // An empty or null reason falls back to the localized UserCancelled text.
            var ebo = new App.ZpMainException(String.IsNullOrEmpty(reason) ? Properties.Resources.UserCancelled : reason);
            action.Invoke(ebo);
        }
    }

    void INonVisualBuildPublishPerformerHost.NotifyError(Exception error)
    {
        checkDisposePerformer();

        _performerHost?.NotifyError(error);

        ActionAfterFinished?.Invoke(error);
    }

    /// <summary>
    /// Does nothing, because this base holds no performer to release.
    /// </summary>
    private void checkDisposePerformer()
    {
    }

    #region IDisposable

    /// <summary>
    /// The finalizer and Dispose share doDispose, and Dispose suppresses finalization.
    /// </summary>
    ~CommonOperationItemBase()
    {
        doDispose();
    }

    void IDisposable.Dispose()
    {
        doDispose();

        GC.SuppressFinalize(this);
    }

    private void doDispose()
    {
    }

    #endregion

    #region abstract methods

    /// <summary>
    /// Called between the start and finish notifications; any exception it throws becomes the
    /// reported error.
    /// </summary>
    protected abstract Task RunAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Receives the reason from CancelProcessing; the running work has to notice the request
    /// itself.
    /// </summary>
    protected abstract void NotifyWantCancel(string reason);

    protected abstract String GetUniqueContentID();

    protected abstract bool AllowDuplicatesInQueue { get; }

    public abstract UIDelay AllowProgressUIDelayed { get; }

    public abstract string Reason { get; }

    #endregion
}
