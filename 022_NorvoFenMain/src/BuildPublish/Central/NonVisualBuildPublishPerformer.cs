/*
 * Runs a build, optionally followed by a publish, without a window of its own, and forwards
 * progress, log lines and the final outcome to an injected host. Callers pick a mode with one of
 * the Initialize overloads and then await RunAsync. RunAsync waits for the thread pool to go idle,
 * and processAsync then walks the stage machine (currentStage advanced through nextStage),
 * creating a render engine for building and a publish engine for publishing. The constructor
 * registers this instance as the global GUI services and log target, so engine progress and log
 * calls come back here through the explicit interface members. handleAfterProcessingAsync is the
 * shared end point for success, cancellation and failure, and a flag lets its final part run only
 * once.
 */
using System.ComponentModel;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Common;
using NorvoFen.Main.BuildPublish.GuiBinding;
using NorvoFen.Main.Shop.Validation;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBase.Profiling;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;

using Zeta.VoyagerLibrary.Core.Common.IO;

#nullable enable

namespace NorvoFen.Main.BuildPublish.Central;

public class NonVisualBuildPublishPerformer 
    : 
    IRenderGui, 
    IProgressLogTarget,
    ILogTarget,
    IExceptionHandler,
    IGuiServices,
    IPublishEvents,
    IAsyncDisposable,
    IDisposable
{
    #region Fields

    /// <summary>
    /// Every progress value, log line and start, finish, cancel or error notice leaves this class
    /// through the host.
    /// </summary>
    private readonly INonVisualBuildPublishPerformerHost _host;

    /// <summary>
    /// Set by the engines through IProgressLogTarget.User; read at the end, where
    /// KeepOutputWindowOpenAtEnd forces a success notice.
    /// </summary>
    private IProgressLogTargetUser? _logTargetUser;
    /// <summary>
    /// Recreated on each stage-loop iteration and handed to the engines as their GUI, GUI services
    /// and log target; CancelProcessing and Cancelable also go through it.
    /// </summary>
    private AsyncRenderGuiBinder? _async;
    /// <summary>
    /// Lives only around the publishing stage; it is disposed before a replacement is created,
    /// during final handling and in RunAsync's finally block.
    /// </summary>
    private PublishEngineManager? _publishEngine;
    private RenderEngine? _renderEngine;
    /// <summary>
    /// Points to RunAsync's linked source only while RunAsync runs, so CancelProcessing can cancel
    /// a running stage; it is reset to null afterwards.
    /// </summary>
    private CancellationTokenSource? _processingCancellationTokenSource;

    /// <summary>
    /// Which of these two is set decides buildPublishMode: build alone gives BuildOnly, and both
    /// together give BuildAndPublish.
    /// </summary>
    private BuildParameterInfo? _buildParameters;
    private PublishParameterInfo? _publishParameters;

    /// <summary>
    /// Runs on a thread-pool thread in the Preparing stage; when it is null that stage does no work
    /// at all.
    /// </summary>
    private Action? _thingsToExecuteBeforeProcessing;
    /// <summary>
    /// Invoked only from handleAfterProcessingAsync, when there was no error or cancellation and no
    /// stage remains.
    /// </summary>
    private Action? _thingsToExecuteAfterSuccessfulProcessing;

    #endregion


    #region Backingfields

    /// <summary>
    /// Counts elements for the progress suffix; reset when PageCount is set and advanced by
    /// IncPage.
    /// </summary>
    private int _currentElementIndex;
    private int _elementCount;
    private string? _progressText;
    /// <summary>
    /// Remembered so that a cancel requested before RunAsync has created its token source still
    /// cancels that run right away.
    /// </summary>
    private bool _wantCancel;
    private string? _cancelReason;
    /// <summary>
    /// Once set, handleAfterProcessingAsync returns at once, so disposal, host notification and
    /// global cleanup happen only once even when several paths reach it.
    /// </summary>
    private bool _finalHandlingDone;

    #endregion

    #region Backing properties

    /// <summary>
    /// Computes the stage after currentStage. For BuildOnly the chain is Inital, Preparing,
    /// Building, FinishedBuilding, Finished; BuildAndPublish goes on from FinishedBuilding to
    /// Publishing, FinishedPublishing, Finished. Finished maps to itself, so hasNextStage turns
    /// false there.
    /// </summary>
    private BuildPublishStage nextStage
    {
        get
        {
            BuildPublishStage currentStage = this.currentStage;

            switch (currentStage)
            {
                case BuildPublishStage.Inital:
                    return BuildPublishStage.Preparing;

                case BuildPublishStage.Preparing:
                    // The mode is read only at these two branch points; with no usable parameters,
                    // buildPublishMode throws before the default case is reached.
                    switch (this.buildPublishMode)
                    {
                        case BuildPublishMode.BuildOnly:
                        case BuildPublishMode.BuildAndPublish:
                            return BuildPublishStage.Building;

                        default:
                            throw new InvalidOperationException($"Unexpected build/publish mode „{this.buildPublishMode}“.");
                    }

                case BuildPublishStage.Building:
                    return BuildPublishStage.FinishedBuilding;

                case BuildPublishStage.FinishedBuilding:
                    switch (this.buildPublishMode)
                    {
                        case BuildPublishMode.BuildOnly:
                            return BuildPublishStage.Finished;
                        case BuildPublishMode.BuildAndPublish:
                            return BuildPublishStage.Publishing;

                        default:
                            throw new InvalidOperationException($"Unexpected build/publish mode „{this.buildPublishMode}“.");
                    }

                case BuildPublishStage.Publishing:
                    return BuildPublishStage.FinishedPublishing;

                case BuildPublishStage.FinishedPublishing:
                    return BuildPublishStage.Finished;

                case BuildPublishStage.Finished:
                    return BuildPublishStage.Finished;

                default:
                    throw new InvalidOperationException($"Unexpected build/publish stage „{this.currentStage}“.");
            }
        }
    }

    /// <summary>
    /// Warnings only affect the final outcome when TreatWarningsAsErrors is set on either parameter
    /// set.
    /// </summary>
    private bool hasAnyErrors => this.ErrorCount > 0;
    private bool hasAnyWarnings => this.WarningCount > 0;

    #endregion

    #region Fields

    /// <summary>
    /// Filled by renderEngine_PublishJobsAdded during building and copied into the publish
    /// parameters' non-page jobs in the publishing stage.
    /// </summary>
    private readonly List<PublishFileOperationJobInfo> _collectedPublishJobsFromRendering = new();

    #endregion

    /// <summary>
    /// True appends the count of pending elements to the progress text; false shows the text
    /// unchanged.
    /// </summary>
    private bool _isPartitialProgressText = true;

    /// <summary>
    /// The constructor writes to process-wide GuiAbstractor slots that only freeResources clears,
    /// so constructing another performer meanwhile replaces this registration.
    /// </summary>
    public NonVisualBuildPublishPerformer(INonVisualBuildPublishPerformerHost host)
    {
        _host = host;

        this.currentStage = BuildPublishStage.Inital;

        GuiAbstractor.Current.Services = this;
        GuiAbstractor.Current.LogTarget = this;
    }
    /// <summary>
    /// In BuildAndPublish mode, true makes publishing copy exactly the jobs the build reported
    /// instead of auto-configuring its job lists.
    /// </summary>
    public bool UseBuiltPublishJobsForBuildAndPublish { get; set; }

    /// <summary>
    /// Build parameters without publish parameters give BuildOnly, and both give BuildAndPublish;
    /// any other combination throws InvalidOperationException.
    /// </summary>
    private BuildPublishMode buildPublishMode
    {
        get
        {
            if (_buildParameters != null && _publishParameters == null)
            {
                return BuildPublishMode.BuildOnly;
            }

            if (_buildParameters != null && _publishParameters != null)
            {
                return BuildPublishMode.BuildAndPublish;
            }

            throw new InvalidOperationException(
                "BuildPublishMode not detectable/undefined.");
        }
    }

    private BuildPublishStage currentStage { get; set; }

    /// <summary>
    /// The getter is true while the following stage is not Finished. The setter accepts only false
    /// and jumps straight to Finished to stop the loop; true throws. In BuildOnly the loop
    /// therefore stops with currentStage at FinishedBuilding, because its next stage is Finished.
    /// </summary>
    private bool hasNextStage
    {
        get => this.nextStage != BuildPublishStage.Finished;
        set
        {
            if (value)
            {
                throw new ArgumentOutOfRangeException(nameof(value));
            }

            this.currentStage = BuildPublishStage.Finished;
        }
    }

    /// <summary>
    /// Returns the build parameters when set, otherwise the publish parameters, and throws when
    /// neither is assigned.
    /// </summary>
    private IBuildPublishParameterInfo BuildOrPublishParameters
    {
        get
        {
            BuildParameterInfo? buildParameters = _buildParameters;
            PublishParameterInfo? publishParameters = _publishParameters;

            if (buildParameters == null && publishParameters == null)
            {
                throw new ZpMainException(
                    "Please assign the BuildParameters or the PublishParameters before showing the form.");
            }

            return (buildParameters as IBuildPublishParameterInfo) ?? publishParameters!;
        }
    }

    private int ErrorCount { get; set; }

    private int WarningCount { get; set; }

    #region IExceptionHandler interface (Methods)

    /// <summary>
    /// Exceptions shown through the GUI services take the same path as the global exception sink
    /// and end the run with an error.
    /// </summary>
    void IExceptionHandler.ShowException(Exception exception)
    {
        this.currentExceptionOccurred(
            this,
            new(exception));
    }

    #endregion

    #region IExceptionHandler interface (Properties)

    IExceptionHandler IGuiServices.ExceptionHandler => this;

    #endregion

    #region IGuiServices interface

    /// <summary>
    /// Nothing to check here; cancellation reaches the stages through the token and the binder.
    /// </summary>
    void IGuiServices.CheckAsyncStopProcessing()
    {
        // do nothing
    }

    #endregion

    #region IRenderPublishEvents interface

    /// <summary>
    /// Both publish events only ask the host to refresh its UI; the event arguments are not used.
    /// </summary>
    void IPublishEvents.OnPublishing(PublishingEventArgs args)
    {
        _host.PerformUpdateUI();
    }

    void IPublishEvents.OnPublished(PublishedEventArgs args)
    {
        _host.PerformUpdateUI();
    }

    #endregion

    #region IRenderGui interface

    /// <summary>
    /// Setting a count restarts the counter at 0, and a negative count turns off the suffix.
    /// Example: PageCount 10 with the text "Pages:" shows "Pages: 10".
    /// </summary>
    int IRenderGui.PageCount
    {
        set
        {
            _elementCount = value;
            _currentElementIndex = 0;

            if (value < 0)
            {
                _isPartitialProgressText = false;
            }

            this.updateProgressTextInfo();
        }
    }

    /// <summary>
    /// Without progress text, the host text is cleared and the counter does not move. Otherwise the
    /// index is clamped to the host range: with minimum 0, maximum 5 and index 7, the value shown
    /// is 5.
    /// </summary>
    void IRenderGui.IncPage()
    {
        if (string.IsNullOrEmpty(_progressText))
        {
            _host.ProgressText = string.Empty;
            return;
        }

        _currentElementIndex++;

        _host.ProgressValue = Math.Min(
            _host.ProgressMaximum,
            Math.Max(
                _host.ProgressMinimum,
                _currentElementIndex));

        this.updateProgressTextInfo();
    }

    /// <summary>
    /// Null until the first stage creates _async, even though the declared type is non-nullable.
    /// </summary>
    public Cancelable Cancelable => _async?.Cancelable!;

    void IPublishEvents.NotifyUploaded(long fileSize, TimeSpan duration)
    {
        _host.NotifyUploaded(fileSize, duration);
    }

    void IRenderGui.NotifyUploaded(long fileSize, TimeSpan duration)
    {
        _host.NotifyUploaded(fileSize, duration);
    }

    #endregion

    #region IProgressLogTarget interface

    void IProgressLogTarget.CheckAsyncStopProcessing()
    {
        // nichts zu tun
    }

    /// <summary>
    /// Partial text gets the pending count appended by updateProgressTextInfo; text is trimmed, and
    /// null stays null.
    /// </summary>
    void IProgressLogTarget.SetProgressText(string? text)
    {
        _isPartitialProgressText = true;
        _progressText = text?.Trim();

        this.updateProgressTextInfo();
    }

    /// <summary>
    /// Complete text is shown as given, without the pending count, until SetProgressText or a
    /// non-negative PageCount switches partial mode back on.
    /// </summary>
    void IProgressLogTarget.SetCompleteProgressText(string? text)
    {
        _isPartitialProgressText = false;
        _progressText = text?.Trim();

        this.updateProgressTextInfo();
    }

    IProgressLogTargetUser? IProgressLogTarget.User
    {
        get => _logTargetUser;
        set => _logTargetUser = value;
    }

    #endregion

    #region ILogTarget interface

    /// <summary>
    /// All ILogTarget calls are passed straight to the host, so log lines end up wherever the host
    /// writes them.
    /// </summary>
    void ILogTarget.Log(string text)
    {
        _host.Log(text);
    }

    void ILogTarget.Log(LogLevel level, string text)
    {
        _host.Log(level, text);
    }

    void ILogTarget.LogError(string text)
    {
        _host.LogError(text);
    }

    void ILogTarget.LogError(LogLevel level, string text)
    {
        _host.LogError(level, text);
    }

    void ILogTarget.LogWarning(string text)
    {
        _host.LogWarning(text);
    }

    void ILogTarget.LogWarning(LogLevel level, string text)
    {
        _host.LogWarning(level, text);
    }

    void ILogTarget.WriteLogToFile()
    {
        _host.WriteLogToFile();
    }

    string? ILogTarget.GetPrevLogMessage(LogLevel level)
    {
        return _host.GetPrevLogMessage();
    }

    bool ILogTarget.AutoBreak
    {
        set => _host.WantLogAutoBreak = value;
    }

    #endregion

    #region Names

    /// <summary>
    /// Subscribes currentExceptionOccurred to the application host's ExceptionOccurred;
    /// disconnectExceptionSink removes it during final handling.
    /// </summary>
    private void connectExceptionSink()
    {
        MainHost.Instance.ExceptionOccurred.Add(
            this.currentExceptionOccurred,
            true);
    }

    private void disconnectExceptionSink()
    {
        MainHost.Instance.ExceptionOccurred.Remove(
            this.currentExceptionOccurred);
    }

    #endregion

    #region Introspection

    /// <summary>
    /// Hooks the exception sink, resets both counters and runs the remaining stages. Cancellation
    /// from processCoreAsync arrives here and is reported as a cancelled completion; other
    /// exceptions are mostly handled inside processCoreAsync, so this general catch covers, for
    /// example, NotifyStarted or final handling throwing.
    /// </summary>
    private async Task processAsync(CancellationToken cancellationToken)
    {
        this.connectExceptionSink();

        this.ErrorCount = 0;
        this.WarningCount = 0;

        try
        {
            // A performer whose stages have already run has no next stage, so a repeated call
            // sends no start notice and does no work.
            if (this.hasNextStage)
            {
                _host.NotifyStarted();

                await this.processCoreAsync(cancellationToken);
            }
        }
        catch (OperationCanceledException)
        {
            this.ErrorCount++;

            // Forcing the Finished stage makes the following final handling treat the run as over.
            this.hasNextStage = false;

            await this.handleAfterProcessingAsync(
                new(null, true, null));
        }
        catch (Exception exception)
        {
            this.ErrorCount++;

            this.hasNextStage = false;

            await this.handleAfterProcessingAsync(
                new(exception, false, null));
        }
    }

    /// <summary>
    /// A null argument means the stage loop completed; Cancelled means cancellation; Error means
    /// failure. A successful call with stages still left returns without doing anything, and every
    /// other case runs the final part exactly once.
    /// </summary>
    private async Task handleAfterProcessingAsync(AsyncCompletedEventArgs? e)
    {
        if (_finalHandlingDone)
        {
            return;
        }

        bool abort;

        if (e?.Error != null)
        {
            this.ErrorCount++;

            abort = true;

            LogAndTraceHelper.LogError(
                e.Error,
                "Error during rendering/publishing.");
        }
        else if ((e != null)
                 &&
                 e.Cancelled)
        {
            this.ErrorCount++;

            abort = true;
        }
        else
        {
            abort = false;

            if (this.hasNextStage == false)
            {
                _thingsToExecuteAfterSuccessfulProcessing?.Invoke();
            }
        }

        if (abort == false
            &&
            this.hasNextStage)
        {
            return;
        }

        // Set before the first await, so a second call that arrives while this one is awaiting
        // disposal returns at once.
        _finalHandlingDone = true;

        await this.disposePublishEngineAsync().ConfigureAwait(false);

        // A warning-as-error setting on either parameter set is enough.
        bool treatWarningsAsErrors =
            _buildParameters is { TreatWarningsAsErrors: true }
            ||
            _publishParameters is { TreatWarningsAsErrors: true };

        if (this.hasAnyErrors
            ||
            (this.hasAnyWarnings && treatWarningsAsErrors))
        {
            _host.ProgressText = string.Empty;

            _host.ProgressMinimum = 0;
            _host.ProgressMaximum = 1;
            _host.ProgressValue = 1;

            // With errors and warnings it shows ErrorsWarningsOccurred; with warnings only, which
            // got here because they count as errors, HasWarnings; with errors only, HasErrors.
            _host.ProgressText = this.hasAnyWarnings
                ? (this.hasAnyErrors ? NorvoFen.Main.Properties.Resources.ErrorsWarningsOccurred : NorvoFen.Main.Properties.Resources.HasWarnings)
                : (this.hasAnyErrors ? NorvoFen.Main.Properties.Resources.HasErrors : string.Empty);

            _host.Log(string.Empty);

            _host.Log(
                string.Format(
                    NorvoFen.Main.Properties.Resources.ErrorsWarnings,
                    this.ErrorCount,
                    this.WarningCount));

            // The notice still follows the argument: null reports success with the all-stages-done
            // flag, cancellation reports the stored reason, and anything else reports the error.
            if (e == null)
            {
                _host.NotifySuccessfullyFinished(!this.hasNextStage);
            }
            else if (e.Cancelled)
            {
                _host.NotifyUserCancelled(_cancelReason);
            }
            else
            {
                _host.NotifyError(e.Error);
            }
        }
        else if (_logTargetUser?.KeepOutputWindowOpenAtEnd == true)
        {
            _host.NotifySuccessfullyFinished(!this.hasNextStage);
        }
        else if (e is { Cancelled: true })
        {
            _host.NotifyUserCancelled(_cancelReason);
        }
        else
        {
            _host.NotifySuccessfullyFinished(!this.hasNextStage);
        }

        // The sink is unhooked and the global slots are cleared only after the host has been
        // notified.
        this.disconnectExceptionSink();

        freeResources();
    }

    /// <summary>
    /// Clears the process-wide slots set in the constructor, whichever instance filled them last.
    /// </summary>
    private static void freeResources()
    {
        GuiAbstractor.Current.LogTarget = null;
        GuiAbstractor.Current.Services = null;
    }

    /// <summary>
    /// Each iteration creates a fresh binder wired to this instance and the current token source,
    /// advances currentStage and runs that stage's work. FinishedBuilding and FinishedPublishing
    /// fall into the default case and only step the loop. Cancellation is rethrown to processAsync;
    /// any other exception ends the run here.
    /// </summary>
    private async Task processCoreAsync(CancellationToken cancellationToken)
    {
        try
        {
            while (this.hasNextStage)
            {
                _async = new();
                _async.Configure(
                    this,
                    this,
                    this);
                // RunAsync sets the token source before this loop runs, so CancelProcessing
                // reaches the binder of the current stage as well.
                _async.ConfigureCancellation(_processingCancellationTokenSource);

                this.currentStage = this.nextStage;

                switch (this.currentStage)
                {
                    case BuildPublishStage.Preparing:
                        if (_thingsToExecuteBeforeProcessing != null)
                        {
                            await this.doWorkPrepareAsync(cancellationToken);
                        }
                        break;

                    case BuildPublishStage.Building:
                        // The render engine takes the application host for its folder, caching,
                        // persistence and preview environments and the binder as its GUI; shop
                        // validation runs only when the engine calls the delegate, using the
                        // binder's Cancelable.
                        _renderEngine = new(
                            new()
                            {
                                GlobalFolderEnvironment = MainHost.Instance,
                                CachingEnvironment = MainHost.Instance,
                                PersistanceEnvironment = MainHost.Instance,
                                Gui = _async,
                                GuiServices = _async,
                                LayoutAndVariantLocator = MainHost.Instance.LayoutAndVariantLocator,
                                PreviewOutputWebServerEnvironment = MainHost.Instance,
                                FreewareVersionNotifyFetcher = MainHost.Instance,
                                WebProject = MainHost.Instance.Project,
                                ShopValidation = () => ShopValidationController.Validate(
                                    new()
                                    {
                                        Cancelable = _async.Cancelable,
                                        Context = MainHost.Instance.ShopContext,
                                        DuringBuild = true
                                    })
                            });

                        // The collected list is cleared before subscribing, so jobs from an
                        // earlier build on this instance are not published again.
                        if (this.UseBuiltPublishJobsForBuildAndPublish
                            &&
                            (this.buildPublishMode == BuildPublishMode.BuildAndPublish))
                        {
                            _collectedPublishJobsFromRendering.Clear();

                            _renderEngine.PublishJobsAdded += this.renderEngine_PublishJobsAdded;
                        }

                        await this.doWorkBuildAsync(cancellationToken);
                        break;

                    case BuildPublishStage.Publishing:
                        // In combined mode with the flag set, the page list is emptied and every
                        // job the build reported goes into the non-page list. Otherwise, Clean
                        // dirty mode configures a full publish and any other mode a republish.
                        if (_publishParameters != null)
                        {
                            if (this.UseBuiltPublishJobsForBuildAndPublish
                                &&
                                (this.buildPublishMode == BuildPublishMode.BuildAndPublish))
                            {
                                _publishParameters.PageJobsToCopy.Clear();
                                _publishParameters.NonPageJobsToCopy.Clear();

                                _publishParameters.NonPageJobsToCopy.AddRange(_collectedPublishJobsFromRendering);
                            }
                            else if (_publishParameters.DirtyMode == BuildPublishDirtyMode.Clean)
                            {
                                _publishParameters.AutoConfigureForPublish();
                            }
                            else
                            {
                                _publishParameters.AutoConfigureForRepublish();
                            }
                        }

                        // Any earlier engine is disposed first, so at most one publish engine
                        // exists at a time.
                        await this.disposePublishEngineAsync()
                            .ConfigureAwait(false);

                        _publishEngine = new(
                            MainHost.Instance.Project,
                            _async,
                            _async);

                        await this.doWorkPublishAsync(cancellationToken);
                        break;

                    default:
                        break;
                }
            }
        }
        catch (OperationCanceledException)
        {
            // Rethrown so processAsync reports a cancelled completion instead of an error.
            throw;
        }
        catch (Exception exception)
        {
            this.ErrorCount++;
            this.hasNextStage = false;

            await this.handleAfterProcessingAsync(
                new(exception, false, null));

            return;
        }

        // Reached after all stages ran without exception; a null argument means success.
        await this.handleAfterProcessingAsync(null);
    }

    /// <summary>
    /// Collects the jobs the render engine reports while building; they are used in the publishing
    /// stage.
    /// </summary>
    private void renderEngine_PublishJobsAdded(object? sender, PublishJobsAddedEventArgs e)
    {
        _collectedPublishJobsFromRendering.AddRange(e.Infos);
    }

    /// <summary>
    /// The prepare action runs through Task.Run, off the calling thread. The token is checked
    /// before starting and again inside the task, and progress goes through the binder's interfaces
    /// instead of straight to the host.
    /// </summary>
    private async Task doWorkPrepareAsync(CancellationToken cancellationToken)
    {
        LogAndTraceHelper.LogInfo("Starting async prepare method.");

        try
        {
            cancellationToken.ThrowIfCancellationRequested();

            ((IProgressLogTarget?)_async)?.SetProgressText(NorvoFen.Main.Properties.Resources.PreparingOperations);
            ((ILogTarget?)_async)?.Log(NorvoFen.Main.Properties.Resources.PreparingOperations);

            await Task.Run(
                () =>
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    _thingsToExecuteBeforeProcessing?.Invoke();
                },
                cancellationToken);
        }
        finally
        {
            LogAndTraceHelper.LogInfo("Finished async prepare method.");
        }
    }

    private async Task doWorkBuildAsync(CancellationToken cancellationToken)
    {
        LogAndTraceHelper.LogInfo("Starting async build method.");

        try
        {
            if (_renderEngine != null)
            {
                // The build stage is reached only after buildPublishMode has found build
                // parameters, so the null-forgiving access holds.
                await _renderEngine.ProcessAsync(
                    _buildParameters!,
                    cancellationToken);
            }
        }
        finally
        {
            LogAndTraceHelper.LogInfo("Finished async build method.");
        }
    }

    private async Task doWorkPublishAsync(CancellationToken cancellationToken)
    {
        LogAndTraceHelper.LogInfo("Starting async publish method.");

        try
        {
            if (_publishEngine != null)
            {
                // Publishing is reached only in BuildAndPublish mode, where the publish parameters
                // are set.
                await _publishEngine.ProcessAsync(
                    _publishParameters!,
                    cancellationToken);
            }
        }
        finally
        {
            LogAndTraceHelper.LogInfo("Finished async publish method.");
        }
    }

    /// <summary>
    /// Example: the text "Pages:" with 10 elements at index 3 shows "Pages: 7". At index 10 the
    /// pending count is 0, but because the text ends with a colon it shows "Pages: 0". Text without
    /// a colon and nothing pending shows unchanged, and empty text with elements pending shows only
    /// the number.
    /// </summary>
    private void updateProgressTextInfo()
    {
        if (_isPartitialProgressText)
        {
            int pendingElementCount = Math.Max(_elementCount - _currentElementIndex, 0);

            bool hasPartialElements =
                pendingElementCount > 0
                ||
                (_elementCount > 0 && _progressText?.EndsWith(':') == true);

            _host.ProgressText = hasPartialElements
                ? (string.IsNullOrEmpty(_progressText) ? $"{pendingElementCount}" : $"{_progressText} {pendingElementCount}")
                : _progressText;
        }
        else
        {
            _host.ProgressText = _progressText;
        }
    }

    /// <summary>
    /// An async void event handler, so exceptions cannot reach the raiser; they are caught, logged
    /// and sent to the host as an error instead.
    /// </summary>
    private async void currentExceptionOccurred(
        object? sender,
        ExceptionOccurredEventArgs args)
    {
        try
        {
            _host.ProgressText = NorvoFen.Main.Properties.Resources.Error;

            // Set before the first await, so the value is already in place when control returns to
            // the code that raised the event.
            args.RoutingResult = ExceptionOccurredEventArgs.HandlerRoutingResult.OkayContinueAppStart;

            this.ErrorCount++;

            this.hasNextStage = false;

            await this.handleAfterProcessingAsync(
                new(args.Exception, false, null));
        }
        catch (Exception exception)
        {
            LogAndTraceHelper.LogError(
                exception,
                "Error while handling async build/publish exception.");

            _host.NotifyError(exception);
        }
    }

    /// <summary>
    /// Bricht den aktuell laufenden Build/Publish-Prozess kooperativ ab.
    /// </summary>
    /// <param name="reason">Benutzerlesbare Ursache für den Abbruch.</param>
    public void CancelProcessing(TimeSpan waitTime, string reason)
    {
        // Stored so that a run started after this call cancels at once; the token and the binder
        // are both cancelled to reach whatever is running.
        _wantCancel = true;
        _cancelReason = reason;

        _processingCancellationTokenSource?.Cancel();

        _async?.Cancel();
    }

    /// <summary>
    /// Konfiguriert die Ausführung, ohne einen Build/Publish direkt auszulösen.
    /// Der Aufruf <see cref="RunAsync(CancellationToken)"/> muss separat erfolgen.
    /// </summary>
    /// <param name="beforePerforming">
    /// Optionale Aktion, die vor Build oder Publish ausgeführt wird.
    /// </param>
    /// <param name="afterPerforming">
    /// Optionale Aktion, die nach erfolgreicher Verarbeitung ausgeführt wird.
    /// </param>
    public void Initialize(
        Action? beforePerforming = null,
        Action? afterPerforming = null)
    {
        // Sets only the actions and leaves the parameters as they are, so it is meant to be
        // combined with an overload that assigns them.
        _thingsToExecuteBeforeProcessing = beforePerforming;
        _thingsToExecuteAfterSuccessfulProcessing = afterPerforming;
    }

    /// <summary>
    /// Konfiguriert den kombinierten Build-und-darauf-Publish-Modus.
    /// </summary>
    public void Initialize(
        BuildParameterInfo buildParameters,
        PublishParameterInfo publishParameters)
    {
        // Sets both parameter sets, which selects BuildAndPublish; earlier before and after
        // actions stay in place.
        _buildParameters = buildParameters;
        _publishParameters = publishParameters;
    }

    /// <summary>
    /// Konfiguriert den Buildmodus mit optionalen Vor- oder Nach-Aktionen.
    /// </summary>
    public void Initialize(
        BuildParameterInfo buildParameters,
        Action? beforePerforming = null,
        Action? afterPerforming = null)
    {
        // Without publish parameters this selects BuildOnly, unless an earlier call already set
        // publish parameters.
        _buildParameters = buildParameters;
        _thingsToExecuteBeforeProcessing = beforePerforming;
        _thingsToExecuteAfterSuccessfulProcessing = afterPerforming;
    }

    /// <summary>
    /// Führt den konfigurierten Build und/oder Publish aus.
    /// </summary>
    public async Task RunAsync(CancellationToken cancellationToken = default)
    {
        // Checked before creating the token source, so a missing configuration throws before
        // anything is registered or notified.
        if (_buildParameters == null && _publishParameters == null)
        {
            throw new ZpMainException(
                "Please assign the BuildParameters or the PublishParameters before showing the form.");
        }

        using CancellationTokenSource linkedCancellationTokenSource =
            CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        // The linked source lets either the caller's token or CancelProcessing cancel the run; the
        // using declaration disposes it when the method ends, after the finally block has cleared
        // the field.
        _processingCancellationTokenSource = linkedCancellationTokenSource;

        if (_wantCancel)
        {
            linkedCancellationTokenSource.Cancel();
        }

        try
        {
            // When the thread pool is busy, the run waits for it to become idle; a false result
            // tells the host the run was cancelled, giving the default timeout in seconds, and
            // returns before any stage or exception sink is set up.
            if (!ThreadPoolManager.Instance.IsIdle)
            {
                _host.ProgressText = NorvoFen.Main.Properties.Resources.Preparing;
                _host.Log(NorvoFen.Main.Properties.Resources.Preparing);

                bool idle = await BuildPreparationWaiter
                    .WaitAsync(
                        ThreadPoolManager.Instance.WaitForIdle,
                        linkedCancellationTokenSource.Token);

                if (!idle)
                {
                    LogAndTraceHelper.LogWarn(
                        "Zu lange auf ThreadPool-Idle gewartet. Breche ab.");

                    _host.NotifyUserCancelled(
                        $"Zu lange auf Threadpool-Leerlauf gewartet ({(int)BuildPreparationWaiter.DefaultTimeout.TotalSeconds} Sekunden).");

                    return;
                }
            }

            await this.processAsync(linkedCancellationTokenSource.Token);
        }
        finally
        {
            // Disposes the publish engine on every exit, including the early idle-timeout return
            // and exceptions.
            await this.disposePublishEngineAsync()
                .ConfigureAwait(false);

            _processingCancellationTokenSource = null;
        }
    }

    #endregion


    #region Destructor

    /// <summary>
    /// The finalizer releases only the publish engine, synchronously through CheckDispose.
    /// </summary>
    ~NonVisualBuildPublishPerformer() => this.doDispose();

    void IDisposable.Dispose()
    {
        this.doDispose();

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes the publish engine asynchronously and suppresses the finalizer; the render engine
    /// is not touched.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await this.disposePublishEngineAsync()
            .ConfigureAwait(false);

        GC.SuppressFinalize(this);
    }

    private void doDispose()
    {
        _publishEngine.CheckDispose();
        _publishEngine = null;
    }

    /// <summary>
    /// The field is cleared before awaiting, so a second call that overlaps this one finds null and
    /// does not dispose the same engine again.
    /// </summary>
    private async Task disposePublishEngineAsync()
    {
        PublishEngineManager? publishEngine = _publishEngine;

        _publishEngine = null;

        if (publishEngine != null)
        {
            await publishEngine.DisposeAsync()
                .ConfigureAwait(false);
        }
    }

    #endregion
}
