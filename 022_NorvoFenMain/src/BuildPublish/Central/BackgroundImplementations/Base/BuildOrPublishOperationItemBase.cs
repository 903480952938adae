/*
 * Base for queued build or publish jobs. A host first hands itself in through Initialize, then
 * calls RunAsync, which creates a new NonVisualBuildPublishPerformer over this object and runs the
 * subclass work. The performer reports progress, logs and completion back through this object's
 * host interface, which forwards each call to the stored host. Completion is also passed to
 * ActionAfterFinished. Each finish notification releases the performer before notifying anyone, so
 * a later cancel request finds no performer. Subclasses supply the work, the content ID and
 * whether duplicates are allowed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;

public abstract class BuildOrPublishOperationItemBase : INonVisualBuildPublishPerformerClient,
                                                        INonVisualBuildPublishPerformerHost, IDisposable
{
    /// <summary>
    /// Set by Initialize. Every forwarding member uses null-conditional access, so calls made
    /// before Initialize are dropped, the progress getters return 0 and GetPrevLogMessage returns
    /// null.
    /// </summary>
    private INonVisualBuildPublishPerformerHost _performerHost;

    /// <summary>
    /// Exists only while a run is active: it is created in RunAsync and set to null by each finish
    /// notification and by disposal.
    /// </summary>
    protected NonVisualBuildPublishPerformer Performer { get; private set; }

    public Action ActionBeforeStart { private get; set; }

    /// <summary>
    /// Receives the outcome: IsLast on success, or Error on failure or user cancellation.
    /// </summary>
    public Action<AfterBuiltInformation> ActionAfterFinished { private get; set; }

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
        // The performer is given this object as its host, so everything it reports passes through
        // the forwarding members below. It must be in place before the subclass RunAsync starts
        // using it.
        Performer = new NonVisualBuildPublishPerformer(this);
        await RunAsync(cancellationToken)
            .ConfigureAwait(false);
    }

    void INonVisualBuildPublishPerformerClient.CancelProcessing(TimeSpan waitTime, String reason)
    {
        // Null-conditional because the performer is null before a run starts and after a run has
        // finished; cancelling at those times does nothing.
        Performer?.CancelProcessing(waitTime, reason);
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

    /// <summary>
    /// The host hears of the start before ActionBeforeStart runs.
    /// </summary>
    public void NotifyStarted()
    {
        _performerHost?.NotifyStarted();

        ActionBeforeStart?.Invoke();
    }

    void INonVisualBuildPublishPerformerHost.NotifySuccessfullyFinished(bool? isLast)
    {
        // The performer is released first, so the host and callback below already see Performer as
        // null.
        checkDisposePerformer();

        _performerHost?.NotifySuccessfullyFinished(isLast);

        var afterBuiltInformation = new AfterBuiltInformation
        {
            IsLast = isLast,
        };

        ActionAfterFinished?.Invoke(afterBuiltInformation);
    }

    void INonVisualBuildPublishPerformerHost.NotifyUserCancelled(string reason)
    {
        checkDisposePerformer();

        _performerHost?.NotifyUserCancelled(reason);

        // The delegate is read once into a local, so the null check and the call use the same
        // value.
        Action<AfterBuiltInformation> action = ActionAfterFinished;

        if (action is not null)
        {
            // Cancellation reaches the callback as an error. An empty or null reason falls back to
            // the localized UserCancelled text.
            var ebo = new App.ZpMainException(String.IsNullOrEmpty(reason) ? Properties.Resources.UserCancelled : reason);

            var afterBuiltInformation = new AfterBuiltInformation
            {
                Error = ebo,
            };

            action.Invoke(afterBuiltInformation);
        }
    }

    void INonVisualBuildPublishPerformerHost.NotifyError(Exception error)
    {
        checkDisposePerformer();

        _performerHost?.NotifyError(error);

        var afterBuiltInformation = new AfterBuiltInformation
        {
            Error = error,
        };

        ActionAfterFinished?.Invoke(afterBuiltInformation);
    }

    /// <summary>
    /// Shared by all three finish notifications: hands the performer to CheckDispose and then
    /// clears the reference.
    /// </summary>
    private void checkDisposePerformer()
    {
        Performer.CheckDispose();
        Performer = null;
    }

    #region IDisposable

    /// <summary>
    /// The finalizer and Dispose share doDispose; Dispose suppresses finalization so the cleanup is
    /// not run a second time by the finalizer.
    /// </summary>
    ~BuildOrPublishOperationItemBase()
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
        Performer.CheckDispose();
        Performer = null;
    }

    #endregion

    #region abstract methods

    /// <summary>
    /// Performs the actual work; Performer has already been created when this is called.
    /// </summary>
    protected abstract Task RunAsync(CancellationToken cancellationToken);

    protected abstract String GetUniqueContentID();

    protected abstract bool AllowDuplicatesInQueue { get; }

    public abstract UIDelay AllowProgressUIDelayed { get; }

    public abstract string Reason { get; }

    #endregion
}
