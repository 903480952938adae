/*
 * Runs build and publish operations one at a time from a queue and mirrors their progress in
 * status-bar progress implementations and a log window. EnqueueOperation adds an item and calls
 * processNextQueueItem, which dequeues only while no item is marked running, switches to
 * Processing and starts the item's client on the thread pool with a fresh cancellation token. The
 * client receives this object as its host. The Notify* callbacks clear the running item, write
 * closing log lines and pull the next item, falling back to Idle when none is left. _queueLock
 * guards the queue, running item and token source together.
 */
namespace NorvoFen.Main.BuildPublish.StatusIndicator
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraBars;

    using Zeta.VoyagerLibrary.Core.Tools.Text;
    using Zeta.VoyagerLibrary.Core.WinForms.Common;

    using NorvoFen.CommonInterfaces;
    using NorvoFen.Main.AppHost;
    using NorvoFen.Main.BuildPublish.Central;
    using NorvoFen.Main.BuildPublish.Common;
    using NorvoFen.Main.BuildPublish.UI.UserInformation;
    using NorvoFen.Main.BuildPublish.UserInformation;
    using NorvoFen.Main.CommandRouting.Core;
    using NorvoFen.Main.Properties;
    using NorvoFen.RuntimeBase;
    using NorvoFen.RuntimeBase.Collections;
    using NorvoFen.RuntimeBase.Sys;
    using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;
    using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;

    public sealed class BuildPublishUIController
        : INonVisualBuildPublishPerformerHost
    {
        /// <summary>
        /// Undefined is the state before connectToStatusBar first sets Idle; IsIdle treats it as
        /// idle.
        /// </summary>
        private enum ProgressState
        {
            Undefined,
            Idle,
            Processing
        }

        /// <summary>
        /// Items waiting to run, in arrival order. Although the queue is concurrent, every access
        /// here is made under _queueLock so that checks and changes stay atomic.
        /// </summary>
        private readonly ConcurrentQueue<OperationItem> _operationQueue = new();

        private readonly Lock _queueLock = new();

        private BuildPublishLogWindowController? _logForm;

        private readonly List<IBuildPublishProgressImplementation> _progressImplementations = new();

        /// <summary>
        /// Item currently running; while it is non-null, processNextQueueItem dequeues nothing.
        /// TryDequeue sets it, and only the Notify* callbacks clear it.
        /// </summary>
        private OperationItem? _operationToProcess;

        /// <summary>
        /// Token source of the running client, kept so cancelProcessing can cancel it; processAsync
        /// stores and clears it.
        /// </summary>
        private CancellationTokenSource? _operationCancellationTokenSource;

        private ProgressState _progressState = ProgressState.Undefined;

        /// <summary>
        /// Lazy with default thread safety creates the single instance on the first read of
        /// Instance.
        /// </summary>
        private static readonly Lazy<BuildPublishUIController> _instance = new(() => new());

        /// <summary>
        /// Bytes and upload time reported by NotifyUploaded during the current run; beginLogRun
        /// resets both.
        /// </summary>
        private long _fileSizes;

        private TimeSpan _durations;

        public static BuildPublishUIController Instance => _instance.Value;

        /// <summary>
        /// True for Undefined and Idle; BuildPublishWaitHelper polls this to wait until the running
        /// item and the queue are done.
        /// </summary>
        public bool IsIdle => this._progressState != ProgressState.Processing;

        private DevExpress.XtraBars.BarButtonItem? _buttonShowBuildPublishLog;

        #region INonVisualBuildPublishPerformerHost

        /// <summary>
        /// Returns without an application context. Otherwise the label update is marshalled to the
        /// UI thread and applied only while a project is loaded.
        /// </summary>
        string INonVisualBuildPublishPerformerHost.ProgressText
        {
            set
            {
                MainApplicationContext? mainContext = MainHost.Instance.ApplicationContext;
                if (mainContext is null)
                {
                    return;
                }

                mainContext.MainForm.InvokeOnUiThread(() =>
                {
                    if (MainHost.Instance.Project.IsLoaded)
                    {
                        this._progressImplementations.ForEach(i => i.SetProgressLabelText(value));
                    }
                });
            }
        }

        int INonVisualBuildPublishPerformerHost.ProgressValue
        {
            set
            {
                // nothing
            }
        }

        /// <summary>
        /// Range values live in the log window controller, which checkCreateLogForm fetches on
        /// first use.
        /// </summary>
        int INonVisualBuildPublishPerformerHost.ProgressMaximum
        {
            get => checkCreateLogForm().ProgressMaximum;
            set => checkCreateLogForm().ProgressMaximum = value;
        }

        int INonVisualBuildPublishPerformerHost.ProgressMinimum
        {
            get => checkCreateLogForm().ProgressMinimum;
            set => checkCreateLogForm().ProgressMinimum = value;
        }

        /// <summary>
        /// Totals accumulate over the whole run, so the displayed rate is total bytes over total
        /// upload time, not the rate of the last file.
        /// </summary>
        void INonVisualBuildPublishPerformerHost.NotifyUploaded(long fileSize, TimeSpan duration)
        {
            this._fileSizes += fileSize;
            this._durations += duration;

            checkCreateLogForm().SetAverageTransferRate(this.buildAverageTransferRate());
        }

        /// <summary>
        /// Returns empty until both totals are positive, which also avoids dividing by zero.
        /// Example: 10,485,760 bytes over 4 s gives 2,621,440 bytes per second, truncated to long
        /// and formatted by FormatFileSize with "/s" appended.
        /// </summary>
        private string buildAverageTransferRate()
        {
            if (this._fileSizes <= 0 || this._durations <= TimeSpan.Zero)
            {
                return string.Empty;
            }

            double averageBytesPerSecond = (double)this._fileSizes / this._durations.TotalSeconds;
            return $"{StringHelper.FormatFileSize((long)averageBytesPerSecond)}/s";
        }

        /// <summary>
        /// Each log method writes to the trace log and to the log window. Warnings are traced at
        /// info level, and only the window marks them as warnings.
        /// </summary>
        void INonVisualBuildPublishPerformerHost.LogWarning(string text)
        {
            LogAndTraceHelper.LogInfo(text);

            checkCreateLogForm().LogTarget.LogWarning(text);
        }

        void INonVisualBuildPublishPerformerHost.Log(string text)
        {
            LogAndTraceHelper.LogInfo(text);

            checkCreateLogForm().LogTarget.Log(text);
        }

        void INonVisualBuildPublishPerformerHost.Log(NorvoFen.CommonInterfaces.LogLevel level, string text)
        {
            LogAndTraceHelper.LogInfo(text);

            checkCreateLogForm().LogTarget.Log(level, text);
        }

        void INonVisualBuildPublishPerformerHost.LogError(string text)
        {
            LogAndTraceHelper.LogError(text);

            checkCreateLogForm().LogTarget.LogError(text);
        }

        void INonVisualBuildPublishPerformerHost.LogError(NorvoFen.CommonInterfaces.LogLevel level, string text)
        {
            LogAndTraceHelper.LogError(text);

            checkCreateLogForm().LogTarget.LogError(level, text);
        }

        void INonVisualBuildPublishPerformerHost.LogWarning(NorvoFen.CommonInterfaces.LogLevel level, string text)
        {
            LogAndTraceHelper.LogInfo(text);

            checkCreateLogForm().LogTarget.LogWarning(level, text);
        }

        string INonVisualBuildPublishPerformerHost.GetPrevLogMessage()
        {
            return checkCreateLogForm().LogTarget.GetPrevLogMessage(LogLevel.Normal);
        }

        void INonVisualBuildPublishPerformerHost.WriteLogToFile()
        {
            checkCreateLogForm().LogTarget.WriteLogToFile();
        }

        bool INonVisualBuildPublishPerformerHost.WantLogAutoBreak
        {
            set => checkCreateLogForm().LogTarget.SetAutoBreak(value);
        }

        void INonVisualBuildPublishPerformerHost.PerformUpdateUI()
        {
            this.performUpdateUI();
        }

        /// <summary>
        /// The finish callbacks measure the total duration ("Gesamtdauer") from this timestamp. The
        /// transfer-rate display is cleared for the new run.
        /// </summary>
        public void NotifyStarted()
        {
            this._started = DateTime.Now;

            performUpdateUI();

            checkCreateLogForm().SetAverageTransferRate(string.Empty);
        }

        /// <summary>
        /// Clearing the running item first, under the lock, is what lets processNextQueueItem below
        /// dequeue the next item. Without it, the queue would not advance.
        /// </summary>
        void INonVisualBuildPublishPerformerHost.NotifySuccessfullyFinished(bool? isLast)
        {
            using (_queueLock.EnterScope())
            {
                _operationToProcess = null;
            }

            INonVisualBuildPublishPerformerHost w = this;
            w.Log(Resources.BuildPublishUIController_NotifySuccessfullyFinished_Finished_);
            w.Log($"Gesamtdauer: {FormattingHelperLanguageAware.FormatTimeSpan(DateTime.Now - this._started)}.");
            w.Log(string.Empty);

            w.ProgressText = string.Empty;
            w.ProgressValue = w.ProgressMinimum;

            this.processNextQueueItem();
            performUpdateUI();
        }

        /// <summary>
        /// Same closing sequence as a successful finish, preceded by the cancellation notice and
        /// the given reason logged as warnings.
        /// </summary>
        void INonVisualBuildPublishPerformerHost.NotifyUserCancelled(string reason)
        {
            using (_queueLock.EnterScope())
            {
                _operationToProcess = null;
            }

            INonVisualBuildPublishPerformerHost w = this;
            w.LogWarning(Resources.UserCancelled);
            w.LogWarning(reason);
            w.Log(Resources.BuildPublishUIController_NotifySuccessfullyFinished_Finished_);
            w.Log($"Gesamtdauer: {FormattingHelperLanguageAware.FormatTimeSpan(DateTime.Now - this._started)}.");
            w.Log(string.Empty);

            w.ProgressText = string.Empty;
            w.ProgressValue = w.ProgressMinimum;

            this.processNextQueueItem();
            performUpdateUI();
        }

        void INonVisualBuildPublishPerformerHost.NotifyError(Exception error)
        {
            using (_queueLock.EnterScope())
            {
                _operationToProcess = null;
            }

            BuildPublishLogWindowController buildLog = this.checkCreateLogForm();

            // When ExceptionHelper finds a RenderScriptNotifyException in error, only its message
            // is logged, framed by blank lines. A null error skips the lookup.
            if ((error is null ? null : ExceptionHelper.GetInnermostExceptionOfType(error, typeof(RenderScriptNotifyException))) is RenderScriptNotifyException
                notifyException)
            {
                buildLog.LogTarget.Log(string.Empty);
                buildLog.LogTarget.LogError(notifyException.Message);
                buildLog.LogTarget.Log(string.Empty);
            }
            else
            {
                MainHost r = MainHost.Instance;
                // Otherwise an InterpreterException found in error is preferred, falling back to
                // error itself. MainHost formats the message with a help link.
                Exception? rootException = (error is null ? null : ExceptionHelper.GetInnermostExceptionOfType(error, typeof(InterpreterException))) ?? error;
                string errorMessage = r.GetFormattedMessagePlusHelpLink(rootException, true);

                buildLog.LogTarget.Log(string.Empty);
                buildLog.LogTarget.LogError(errorMessage);
            }

            INonVisualBuildPublishPerformerHost i = this;
            i.Log(Resources.BuildPublishUIController_NotifySuccessfullyFinished_Finished_);
            i.Log($"Gesamtdauer: {FormattingHelperLanguageAware.FormatTimeSpan(DateTime.Now - this._started)}.");
            i.Log(string.Empty);

            i.ProgressText = string.Empty;
            i.ProgressValue = i.ProgressMinimum;

            // The running item was already cleared above, so here cancelProcessing mainly cancels
            // the stored token source and empties the queue. After an error, every still-waiting
            // item is dropped instead of run.
            this.CancelProcessingAndWait(error?.Message);
            this.processNextQueueItem();
            performUpdateUI();

            // Called last, after the state has been reset; showErrorToUser filters out
            // cancellation exceptions.
            this.showErrorToUser(error);
        }

        #endregion INonVisualBuildPublishPerformerHost

        private DateTime _started;

        /// <summary>
        /// Replaces any earlier progress implementations with the given one, or none, and wires the
        /// cancel and show-log handlers. It also subscribes so that loading a project or storing a
        /// general setting refreshes the status display.
        /// </summary>
        public void Initialize(DevExpress.XtraBars.BarButtonItem buttonShowBuildPublishLog, IBuildPublishProgressImplementation? progressImplementation)
        {
            this._buttonShowBuildPublishLog = buttonShowBuildPublishLog;
            this._progressImplementations.Clear();

            if (progressImplementation is not null)
            {
                this._progressImplementations.Add(progressImplementation);
            }

            this.connectToStatusBar();

            MainHost.Instance.Project.Events.Loaded.Add(this.webProjectLoaded, true);
            MainHost.Instance.Project.SettingsGeneral.ItemStored.Add(this.settingsItemStored, true);
        }

        /// <summary>
        /// The Contains check keeps the same implementation from being added twice.
        /// connectToStatusBar reruns so the new one gets the cancel handler and the current
        /// display.
        /// </summary>
        public void AddAdditionalProgressImplementation(IBuildPublishProgressImplementation progressImplementation)
        {
            if (!this._progressImplementations.Contains(progressImplementation))
            {
                this._progressImplementations.Add(progressImplementation);
                this.connectToStatusBar();
            }
        }

        public void RemoveAdditionalProgressImplementation(IBuildPublishProgressImplementation? progressImplementation)
        {
            this._progressImplementations.Remove(progressImplementation);
        }

        /// <summary>
        /// Sets the state to Idle. On the first call this moves from Undefined and so triggers
        /// onFinishedProcessing, which notifies the implementations and UICommandRoutingEngine.
        /// </summary>
        private void connectToStatusBar()
        {
            this._progressImplementations.ForEach(i => i.RegisterCancelClickHandler(this.cancelOperationItemClick));

            if (this._buttonShowBuildPublishLog is not null)
            {
                this._buttonShowBuildPublishLog.ItemClick += this.showProgressFormItemClick;
            }

            this.changeProgressStateUI(nameof(this.connectToStatusBar), ProgressState.Idle, UIDelay.Short);
            performUpdateUI();
        }

        /// <summary>
        /// Fetches BuildPublishLogWindowController.Current on first use and reuses it afterwards.
        /// </summary>
        private BuildPublishLogWindowController checkCreateLogForm()
        {
            this._logForm ??= BuildPublishLogWindowController.Current;

            return this._logForm;
        }

        /// <summary>
        /// Passes a zero wait time on to the client, unlike CancelProcessingAndWait, which passes
        /// TimeSpan.MaxValue.
        /// </summary>
        private void cancelOperationItemClick()
        {
            this.cancelProcessing(TimeSpan.Zero, "Benutzer hat den Vorgang abgebrochen.");
        }

        public void CancelProcessingAndWait(string reason)
        {
            this.cancelProcessing(TimeSpan.MaxValue, reason);
        }

        private void cancelProcessing(TimeSpan waitTime, string reason)
        {
            OperationItem? currentItem;
            OperationItem? runningItem;

            // Cancels the token and empties the queue under one lock, so no new item can be
            // dequeued in between; the running client is asked to stop outside the lock.
            using (_queueLock.EnterScope())
            {
                this._operationCancellationTokenSource?.Cancel();
                runningItem = this._operationToProcess;
                this._operationQueue.Clear();
            }

            // _operationToProcess is left set, so processNextQueueItem below starts nothing and
            // the state stays Processing until a Notify* callback clears the running item.
            runningItem?.Client?.CancelProcessing(waitTime, reason);

            // With the queue emptied, this normally returns null and switches to Idle only if
            // nothing is running.
            currentItem = this.processNextQueueItem();

            // Re-applies the current state, so no start or finish event fires. With no item, the
            // reason falls back to "Unbekannt." and the delay to Short.
            this.updateProgressStateUI(currentItem?.Client?.Reason ?? "Unbekannt.",
                currentItem?.Client?.AllowProgressUIDelayed ?? UIDelay.Short);

            this.performUpdateUI();
        }

        private void showProgressFormItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowProgressForm();
        }

        public void ShowProgressForm()
        {
            this.forceShowLogForm(wantTopMost: false);
        }

        /// <summary>
        /// Passes the unchanged state to changeProgressStateUI, which then only refreshes the UI
        /// without firing start or finish events.
        /// </summary>
        private void updateProgressStateUI(string reason, UIDelay delay)
        {
            this.changeProgressStateUI(reason, this._progressState, delay);
        }

        /// <summary>
        /// Events fire only on an actual change: entering Processing calls onStartedProcessing, and
        /// entering Idle or Undefined calls onFinishedProcessing. Setting Processing twice, as
        /// processNextQueueItem and then processAsync do, starts only once.
        /// </summary>
        private void changeProgressStateUI(string reason, ProgressState state, UIDelay? delay)
        {
            ProgressState oldProgressState = this._progressState;
            this._progressState = state;

            this.performUpdateUI();

            if (oldProgressState != state)
            {
                switch (state)
                {
                    case ProgressState.Undefined:
                        this.onFinishedProcessing(reason);
                        break;

                    case ProgressState.Processing:
                        this.onStartedProcessing(reason, delay);
                        break;

                    case ProgressState.Idle:
                        this.onFinishedProcessing(reason);
                        break;

                    default:
                        this.onFinishedProcessing(reason);
                        throw new ArgumentOutOfRangeException(nameof(state));
                }
            }

            this.performUpdateUI();
        }

        private void onFinishedProcessing(string reason)
        {
            LogAndTraceHelper.LogInfo($"Finished processing in {nameof(BuildPublishUIController)}. Reason: '{reason}'.");

            this._progressImplementations.ForEach(i => i.OnFinishedBackgroundProcessing(reason));
            // Both hooks notify every progress implementation and then ask UICommandRoutingEngine
            // to update the UI.
            UICommandRoutingEngine.Current.NotifyNeedUpdateUI();
        }

        private void onStartedProcessing(string reason, UIDelay? delay)
        {
            LogAndTraceHelper.LogInfo($"Starting processing in {nameof(BuildPublishUIController)}. Reason: '{reason}'.");

            this._progressImplementations.ForEach(i => i.OnStartedBackgroundProcessing(reason, delay));
            UICommandRoutingEngine.Current.NotifyNeedUpdateUI();
        }

        /// <summary>
        /// Always marshalled to the main form's UI thread. Processing shows the generating-website
        /// text and the cancel button, while Idle and Undefined clear the label and hide the
        /// button. Without a loaded project, only the label is cleared.
        /// </summary>
        private void performUpdateUI()
        {
            MainHost.Instance.ApplicationContext.MainForm.InvokeOnUiThread(
                () =>
                {
                    if (MainHost.Instance.Project.IsLoaded)
                    {
                        switch (this._progressState)
                        {
                            case ProgressState.Undefined:
                            case ProgressState.Idle:
                                this._progressImplementations.ForEach(i => i.SetProgressLabelText(string.Empty));
                                this._progressImplementations.ForEach(i => i.SetCancelButtonVisible(false));
                                break;

                            case ProgressState.Processing:
                                this._progressImplementations.ForEach(
                                    i => i.SetProgressLabelText(Resources.GeneratingWebsite));
                                this._progressImplementations.ForEach(i => i.SetCancelButtonVisible(true));
                                break;

                            default:
                                throw new ArgumentOutOfRangeException(nameof(this._progressState));
                        }
                    }
                    else
                    {
                        this._progressImplementations.ForEach(i => i.SetProgressLabelText(string.Empty));
                    }
                });
        }

        /// <summary>
        /// Re-applies the current state to refresh the display; the state itself does not change.
        /// </summary>
        private void settingsItemStored(object? sender, EventArgs e)
        {
            this.updateProgressStateUI($"Settings item stored.", UIDelay.Short);

            this.performUpdateUI();
        }

        /// <summary>
        /// Same refresh as settingsItemStored, triggered when a project has loaded.
        /// </summary>
        private void webProjectLoaded(object? sender, EventArgs e)
        {
            this.updateProgressStateUI($"Web project loaded.", UIDelay.Short);
            this.performUpdateUI();
        }

        public void EnqueueOperation(OperationItem? operationItem)
        {
            // An item whose client sets AllowDuplicatesInQueue is always queued; any other is
            // skipped when a waiting item has the same content ID. The running item is already
            // dequeued, so it is not compared. Example: waiting A, B plus a new A stays A, B; with
            // the flag set it becomes A, B, A.
            using (_queueLock.EnterScope())
            {
                // Expliziter Duplicate-erlaubt-Request hat Vorrang.
                if (operationItem is not null && operationItem.Client is { AllowDuplicatesInQueue: true })
                {
                    LogAndTraceHelper.LogInfo($"[BuildPublishUIController] Enqueueing operation item „{operationItem.Client.GetUniqueContentID()}“ (Reason '{operationItem.Client.Reason}').");
                    this._operationQueue.Enqueue(operationItem);
                }

                else if (this._operationQueue.None(q => q?.Client?.GetUniqueContentID() == operationItem?.Client?.GetUniqueContentID()))
                {
                    LogAndTraceHelper.LogInfo($"[BuildPublishUIController] Enqueueing operation item „{operationItem?.Client?.GetUniqueContentID()}“ (Reason '{operationItem?.Client?.Reason}').");
                    // A null item can pass this check; when dequeued it yields null and is dropped
                    // without running. An item without a client reaches processAsync and is
                    // reported through NotifyError.
                    this._operationQueue.Enqueue(operationItem);
                }
                else
                {
                    LogAndTraceHelper.LogInfo(
                        $"[BuildPublishUIController] Not enqueueing operation item „{operationItem?.Client?.GetUniqueContentID()}“ (Reason '{operationItem?.Client?.Reason}'), because similar item already in queue and item does not allow duplicates.");
                }
            }

            // Starts the new item at once if nothing is running; otherwise it waits until a
            // Notify* callback pulls it.
            this.processNextQueueItem();
            performUpdateUI();
        }

        private OperationItem? processNextQueueItem()
        {
            OperationItem? operationItem;

            using (_queueLock.EnterScope())
            {
                // TryDequeue writes straight into _operationToProcess inside the lock, so the item
                // is marked running before any other caller can check.
                operationItem = this._operationQueue.Count > 0 && this._operationToProcess == null
                                    ? this._operationQueue.TryDequeue(out this._operationToProcess)
                                          ? this._operationToProcess
                                          : null
                                    : null;
            }

            if (operationItem is not null)
            {
                this.changeProgressStateUI($"Verarbeite nächstes QueueItem: '{operationItem.Client?.Reason}'.", ProgressState.Processing, operationItem.Client?.AllowProgressUIDelayed);
                this.process(operationItem);
            }
            else if (this._operationToProcess is null)
            {
                // Switches to Idle only when nothing was dequeued and nothing is running. While an
                // item runs, the state is left unchanged.
                this.changeProgressStateUI("Verarbeite nächstes QueueItem: QueueItem ist NULL.", ProgressState.Idle, UIDelay.Short);
            }

            performUpdateUI();
            return operationItem;
        }

        /// <remarks>
        /// Async void kommt nicht in Frage, weil Exceptions unbehandelt den Prozess abschießen könnten.
        /// </remarks>>
        private void process(OperationItem operationItem)
        {
            // The returned task is not awaited, so callers continue once processAsync reaches its
            // first await. Failures surface only through its catch calling NotifyError.
            this.processAsync(operationItem);
        }

        private async Task processAsync(OperationItem operationItem)
        {
            try
            {
                OperationItem opItem = operationItem;

                // Everything up to Task.Run runs synchronously on the caller's thread: the log run
                // reset, the Processing state and client initialization.
                this.beginLogRun();

                this.changeProgressStateUI(opItem.Client?.Reason,
                    ProgressState.Processing, opItem.Client?.AllowProgressUIDelayed);

                // A missing client is thrown and caught below, so it is reported like any other
                // failure through NotifyError.
                if (opItem.Client is null)
                {
                    throw new InvalidOperationException("Das Build-/Publish-Queue-Element enthält keinen ausführbaren Client.");
                }

                using CancellationTokenSource cancellationTokenSource = new();
                CancellationToken cancellationToken = cancellationTokenSource.Token;

                using (_queueLock.EnterScope())
                {
                    // Stored under the lock so cancelProcessing can cancel this run's token.
                    this._operationCancellationTokenSource = cancellationTokenSource;
                }

                try
                {
                    opItem.Client.Initialize(this);
                    // The client runs on the thread pool; if the token is already cancelled,
                    // awaiting throws TaskCanceledException without running it. With
                    // ConfigureAwait(false), the finally and catch continue on a pool thread.
                    await Task.Run(() => opItem.Client.RunAsync(cancellationToken), cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    using (_queueLock.EnterScope())
                    {
                        // Cleared only if this is still this run's source, because a Notify*
                        // callback made during RunAsync can already have started the next item and
                        // stored its own source. Clearing happens before the using declaration
                        // disposes this one.
                        if (ReferenceEquals(this._operationCancellationTokenSource, cancellationTokenSource))
                        {
                            this._operationCancellationTokenSource = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ((INonVisualBuildPublishPerformerHost)this).NotifyError(ex);
            }
        }

        private void beginLogRun()
        {
            this._fileSizes = 0L;
            this._durations = TimeSpan.Zero;

            // WantWriteLogFile from the project's general settings is read once per run.
            this.checkCreateLogForm().Model.StartNewRun(MainHost.Instance.Project.SettingsGeneral.WantWriteLogFile);
        }

        /// <summary>
        /// Cancellation exceptions, as judged by BuildErrorMessageInfoHelper, get no error display.
        /// Others go to BuildErrorComponentController with a callback that brings the log window up
        /// top-most.
        /// </summary>
        private void showErrorToUser(Exception? error)
        {
            if (BuildErrorMessageInfoHelper.IsCancelException(error))
            {
                return;
            }

            BuildErrorComponentController.ShowErrorToUser(error, forceShowLogForm: () => this.forceShowLogForm(wantTopMost: true));
        }

        /// <summary>
        /// Marshalled to the UI thread and skipped while an error form is shown. Otherwise it shows
        /// the log window, calls its NotifyError even when opened from the show-log button,
        /// refreshes the status display and runs additionalAction.
        /// </summary>
        private void forceShowLogForm(bool wantTopMost, Action? additionalAction = null)
        {
            MainHost.Instance.ApplicationContext.MainForm.InvokeOnUiThread(
                () =>
                {
                    if (isErrorFormShown())
                    {
                        LogAndTraceHelper.LogInfo($"BuildLogForm-Fenster NICHT anzeigen, weil bereits ein ErrorForm angezeigt wird.");
                        return;
                    }

                    BuildPublishLogWindowController logForm = this.checkCreateLogForm();

                    logForm.ShowIntelligent(wantTopMost);
                    logForm.NotifyError();
                    this.performUpdateUI();
                    additionalAction?.Invoke();
                });
        }

        private static bool isErrorFormShown()
        {
            return BuildErrorComponentHelper.IsShown;
        }
    }
}
