/*
 * Shared helpers for the Blazor UI: extension methods that read modal results, cancel modals while
 * ignoring disposal errors, and show an exception in a SweetAlert dialog. A fire-and-forget runner
 * executes work on the thread pool and logs every failure itself. Three timers share one scheme, a
 * one-shot System.Threading.Timer re-armed after each callback, and differ only in how the
 * callback is invoked: an async delegate, a sync delegate, or an EventCallback marshalled to the
 * SynchronizationContext captured at construction. Time-limited waits for a cancel signal,
 * empty-state texts for DevExpress grids and list boxes, German overrides for some DevExpress
 * strings and two input components complete the set.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using DevExpress.Utils.Localization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.VoyagerDialogs;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.UI.Helper {
    public static class BlazoredModalExtensions {
        /// <summary>
        /// Returns default when the result or its Data is null, so a modal closed without payload
        /// yields null for reference types and the zero value for value types. A payload of another
        /// type throws InvalidCastException naming both types instead of returning default.
        /// </summary>
        public static T? GetData<T>(this ModalResult modalResult) {
            if (modalResult?.Data == null) {
                return default;
            }

            if (modalResult.Data is T result) {
                return result;
            }

            throw new InvalidCastException($"ModalResult.Data is not of type {typeof(T).FullName}, but of type {modalResult.Data.GetType().FullName}.");
        }

        /// <summary>
        /// A null modal is a no-op. Only ObjectDisposedException is logged as a warning and
        /// swallowed; any other exception from CancelAsync reaches the caller.
        /// </summary>
        public static async Task SafeCancelAsync(this BlazoredModalInstance modal) {
            if (modal != null) {
                try {
                    await modal.CancelAsync();
                } catch (ObjectDisposedException objectDisposedException) {
                    LogAndTraceHelper.LogWarn(objectDisposedException,"Ignoriere Fehler beim Canceln von Modal: " + objectDisposedException.Message);
                }
            }
        }

        /// <summary>
        /// Same as the parameterless overload, but passes payload to CancelAsync so the caller's
        /// ModalResult carries it.
        /// </summary>
        public static async Task SafeCancelAsync<TPayload>(this BlazoredModalInstance modal, TPayload payload) {
            if (modal != null) {
                try {
                    await modal.CancelAsync(payload);
                } catch (ObjectDisposedException objectDisposedException) {
                    LogAndTraceHelper.LogWarn(objectDisposedException, "Ignoriere Fehler beim Canceln von Modal: " + objectDisposedException.Message);
                }
            }
        }
    }

    public static class BlazoredSweetAlertExtensions {
        /// <summary>
        /// The exception is logged before anything is shown, so it is recorded even if the dialog
        /// fails. The alert shows only the exception's Message and has a single focused cancel
        /// button, so the user can only dismiss it.
        /// </summary>
        public static async Task NotifyAboutException(this SweetAlertService swal, Exception ex) {
            LogAndTraceHelper.LogError(ex);
            // The FireAsync call is passed through ModalRefCountGuard.GuardCallAsync rather than
            // awaited directly.
            SweetAlertResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
                await swal.FireAsync(new SweetAlertOptions {
                    Title = "Fehler",
                    Text = ex.Message,
                    Icon = SweetAlertIcon.Error,
                    CancelButtonText = "Fortsetzen",
                    ShowConfirmButton = false,
                    ShowCancelButton = true,
                    FocusCancel = true
                })
            );
        }
    }

    internal static class BlazorFireAndForgetTaskRunner {
        /// <summary>
        /// Starts worker without awaiting it and returns at once. The discarded task is never
        /// observed by the caller, so all error handling lives in RunCoreAsync.
        /// </summary>
        public static void Run(
            string description,
            Func<CancellationToken, Task> worker,
            CancellationToken cancellationToken = default,
            Func<Exception, Task>? onErrorAsync = null) {
            // Checked here, before any task starts, so a null worker throws to the caller
            // synchronously instead of being logged as a background failure.
            ArgumentNullException.ThrowIfNull(worker);

            _ = RunCoreAsync(description, worker, cancellationToken, onErrorAsync);
        }

        private static async Task RunCoreAsync(
            string description,
            Func<CancellationToken, Task> worker,
            CancellationToken cancellationToken,
            Func<Exception, Task>? onErrorAsync) {
            try {
                // Task.Run moves the work off the caller's thread, and ApplyCulture is called on
                // that pool thread before the worker so the worker runs after it. If the token is
                // already cancelled, Task.Run does not start the delegate and the awaited task
                // ends cancelled, which lands in the first catch.
                await Task.Run(async () => {
                    MainHost.Instance.ApplyCulture();
                    await worker(cancellationToken);
                }, cancellationToken);
            } catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested) {
                // Cancellation is recognised two ways: an OperationCanceledException while this
                // token is cancelled, or any exception that IsOperationCanceledException
                // classifies as a cancellation, such as one raised for another token. Both are
                // logged at info level and never reach onErrorAsync.
                LogAndTraceHelper.LogInfo($"Background task '{description}' cancelled.");
            } catch (Exception ex) when (ex.IsOperationCanceledException()) {
                LogAndTraceHelper.LogInfo($"Background task '{description}' cancelled.");
            } catch (Exception ex) {
                // Every other exception is logged as an error first; the optional handler then
                // receives it, and an exception thrown by the handler is caught and logged as well
                // rather than propagating.
                LogAndTraceHelper.LogError(ex, $"Error in background task '{description}'.");

                if (onErrorAsync != null) {
                    try {
                        await onErrorAsync(ex);
                    } catch (Exception handlerEx) {
                        LogAndTraceHelper.LogError(handlerEx, $"Error while handling failure of background task '{description}'.");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs an async callback on the timer's pool thread. The one-shot Timer is re-armed only after
    /// the callback has finished, so ticks never overlap and a slow callback delays the next tick
    /// instead of stacking calls.
    /// </summary>
    public sealed class BlazorNonUiAsyncTimer : IDisposable {
        private Timer? _timer;
        /// <summary>
        /// True from StartTimer until Stop; it gates both the re-arming after a tick and repeated
        /// Stop calls.
        /// </summary>
        private bool _isRunning;
        private TimeSpan _interval;
        private bool _isRecurring;
        private Func<Task>? _callback;
        private string _description = null!;
        /// <summary>
        /// Cancelled only in doDispose, so a tick that starts after disposal returns without
        /// invoking the callback.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new();

        /// <summary>
        /// The description is updated on every call, but the timer is created only on the first
        /// one; later calls with another interval or callback are ignored. Stop disposes the Timer
        /// without clearing _timer, so a stopped instance is not restarted by this method either.
        /// </summary>
        public void CheckSetTimer(string description, TimeSpan interval, bool isRecurring, Func<Task>? callback) {
            _description = description;

            if (_timer != null) {
                return;
            }

            setTimer(interval, isRecurring, callback);
        }

        /// <summary>
        /// CheckSetTimer already returns before reaching this when a timer exists, so the throw
        /// only concerns a direct call.
        /// </summary>
        private void setTimer(TimeSpan interval, bool isRecurring, Func<Task>? callback) {
            if (_timer != null) {
                throw new InvalidOperationException("Timer is already set");
            }

            _interval = interval;
            _isRecurring = isRecurring;
            _callback = callback;
            StartTimer();
        }

        private void StartTimer() {
            if (_isRunning)
                return;

            _isRunning = true;

            // The period is Timeout.Infinite, so the timer fires once after the interval;
            // recurrence comes from re-arming in HandleTimerTickAsync, not from the Timer itself.
            _timer = new Timer(
                TimerCallback,
                null,
                (int)_interval.TotalMilliseconds,
                Timeout.Infinite);
        }

        /// <summary>
        /// Timer callbacks are synchronous, so the async handler is started and not awaited; the
        /// timer thread is released immediately.
        /// </summary>
        private void TimerCallback(object? state) {
            // Fire-and-Forget
            _ = HandleTimerTickAsync();
        }

        private async Task HandleTimerTickAsync() {
            if (_cancellationTokenSource.Token.IsCancellationRequested) {
                Stop();
                return;
            }

            // A one-shot timer is stopped before its callback runs, which clears _isRunning so the
            // re-arm below is skipped.
            if (!_isRecurring) {
                Stop();
            }

            try {
                var sw = Stopwatch.StartNew();

                if (_callback != null) {
                    await _callback();
                }

                // Re-armed only while recurring and not stopped during the callback. The
                // callback's own duration is subtracted so ticks start one interval apart: with a
                // 1000 ms interval and a 300 ms callback the next tick is due in 700 ms; a 1200 ms
                // callback gives max(1, -200) = 1 ms, so the next tick follows almost at once.
                if (_isRecurring && _isRunning) {

                    int periodMs = (int)_interval.TotalMilliseconds;
                    long nextDue = Math.Max(1, periodMs - sw.ElapsedMilliseconds);

                    _timer?.Change(nextDue, Timeout.Infinite);
                }
            } catch (InvalidOperationException ex) {


                // InvalidOperationException is logged and stops the timer but is not rethrown.
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
            } catch (Exception ex) {
                // Any other exception stops the timer, is logged, and is rethrown onto the tick
                // task started by TimerCallback.
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
                throw;
            }
        }

        /// <summary>
        /// Only the first call after StartTimer changes anything. The timer is disarmed, then
        /// released; _timer keeps the disposed instance until doDispose clears it.
        /// </summary>
        public void Stop() {
            if (!_isRunning) {
                return;
            }

            _isRunning = false;
            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
            _timer?.Dispose();
        }

        /// <summary>
        /// The finalizer runs the same teardown as Dispose; Dispose and DisposeAsync suppress it
        /// afterwards so it does not run a second time.
        /// </summary>
        ~BlazorNonUiAsyncTimer() {
            doDispose();
        }

        public ValueTask DisposeAsync() {
            doDispose();
            GC.SuppressFinalize(this);
            return ValueTask.CompletedTask;
        }

        public void Dispose() {
            doDispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Order matters: Stop first so no new tick is armed, then cancel the token so a tick
        /// starting after this point returns before the callback, then release the source and drop
        /// the Timer reference.
        /// </summary>
        private void doDispose() {
            Stop();
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _timer = null;
        }
    }

    /// <summary>
    /// Synchronous counterpart of BlazorNonUiAsyncTimer with the same one-shot re-arming scheme;
    /// the callback runs directly on the timer's pool thread and finishes before the timer is
    /// re-armed.
    /// </summary>
    public sealed class BlazorNonUiTimer : IDisposable {
        private Timer? _timer;
        private bool _isRunning;
        private TimeSpan _interval;
        private bool _isRecurring;
        private Action? _callback;
        private string _description = null!;
        private readonly CancellationTokenSource _cancellationTokenSource = new();

        /// <summary>
        /// Same first-call-only rule as the async variant: later calls only replace the
        /// description.
        /// </summary>
        public void CheckSetTimer(string description, TimeSpan interval, bool isRecurring, Action? callback) {
            _description = description;
    
            if (_timer != null) {
                return;
            }

            setTimer(interval, isRecurring, callback);
        }

        private void setTimer(TimeSpan interval, bool isRecurring, Action? callback) {
            if (_timer != null) {
                throw new InvalidOperationException("Timer is already set");
            }

            _interval = interval;
            _isRecurring = isRecurring;
            _callback = callback;
            StartTimer();
        }

        private void StartTimer() {
            if (_isRunning)
                return;

            _isRunning = true;

            _timer = new Timer(
                TimerCallback,
                null,
                (int)_interval.TotalMilliseconds,
                Timeout.Infinite);
        }

        private void TimerCallback(object? state) {
            HandleTimerTickAsync();
        }

        /// <summary>
        /// Despite its name this runs synchronously on the timer thread; the callback's duration is
        /// subtracted from the interval before re-arming, as in the async variant.
        /// </summary>
        private void HandleTimerTickAsync() {
            if (_cancellationTokenSource.IsCancellationRequested) {
                Stop();
                return;
            }

            if (!_isRecurring) {
                Stop();
            }

            try {
                var sw = Stopwatch.StartNew();

                _callback?.Invoke();

                if (_isRecurring && _isRunning) {
                    int periodMs = (int)_interval.TotalMilliseconds;
                    long nextDue = Math.Max(1, periodMs - sw.ElapsedMilliseconds);

                    _timer?.Change(nextDue, Timeout.Infinite);
                }
            } catch (InvalidOperationException ex) {
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
            } catch (Exception ex) {
                // Unlike the two async timers, nothing is rethrown here: every failure is logged,
                // stops the timer and ends the tick.
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
            }
        }

        public void Stop() {
            if (!_isRunning) {
                return;
            }

            _isRunning = false;
            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
            _timer?.Dispose();
        }

        ~BlazorNonUiTimer() {
            doDispose();
        }

        public ValueTask DisposeAsync() {
            doDispose();
            GC.SuppressFinalize(this);
            return ValueTask.CompletedTask;
        }

        public void Dispose() {
            doDispose();
            GC.SuppressFinalize(this);
        }

        private void doDispose() {
            Stop();
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _timer = null;
        }
    }

    /// <summary>
    /// Invokes an EventCallback on the SynchronizationContext captured when the instance is
    /// created, so when it is created inside a component the callback runs on that component's
    /// context, with the same one-shot re-arming as the other timers.
    /// </summary>
    public sealed class BlazorTimer : IDisposable {
        private Timer? _timer;
        private bool _isRunning;
        private TimeSpan _interval;
        private bool _isRecurring;
        private EventCallback _callback;
        private string? _description;
        /// <summary>
        /// Captured at construction, not in CheckSetTimer; an instance created where no context is
        /// current invokes the callback on the timer's pool thread instead.
        /// </summary>
        private readonly SynchronizationContext? _syncContext = SynchronizationContext.Current;
        private readonly CancellationTokenSource _cancellationTokenSource = new();

        public void CheckSetTimer(string description, TimeSpan interval, bool isRecurring, EventCallback callback) {
            _description = description;

            if (_timer != null) {
                return;
            }

            setTimer(interval, isRecurring, callback);
        }

        private void setTimer(TimeSpan interval, bool isRecurring, EventCallback callback) {
            if (_timer != null) {
                throw new InvalidOperationException("Timer is already set");
            }

            _interval = interval;
            _isRecurring = isRecurring;
            _callback = callback;
            StartTimer();
        }

        private void StartTimer() {
            if (_isRunning)
                return;

            _isRunning = true;

            _timer = new Timer(
                TimerCallback,
                null,
                (int)_interval.TotalMilliseconds,
                Timeout.Infinite);
        }

        private void TimerCallback(object? state) {
            // Fire-and-Forget
            _ = HandleTimerTickAsync();
        }

        private async Task HandleTimerTickAsync() {
            if (_cancellationTokenSource.Token.IsCancellationRequested) {
                Stop();
                return;
            }

            if (!_isRecurring) {
                Stop();
            }

            try {
                var sw = Stopwatch.StartNew();

                if (_syncContext != null) {
                // Send takes a synchronous delegate, so the async lambda reports its end through
                // the completion, and the tick waits for the whole callback.
                var completion = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                // RunContinuationsAsynchronously keeps SetResult, called on the context, from
                // running the rest of this tick inline on the context's thread.
                _syncContext.Send(async _ => {
                    try {
                        await _callback.InvokeAsync();
                        completion.SetResult();
                    } catch (Exception e) {
                        completion.SetException(e);
                    }
                }, null);
                // Exceptions from the callback are stored in the completion and rethrown here, so
                // they reach the catch blocks below just as in the direct branch.
                await completion.Task;

                }
                else {
                    // Without a captured context the EventCallback is awaited directly on the pool
                    // thread.
                    await _callback.InvokeAsync(null);
                }

                // Same re-arm rule as the other timers; time spent waiting for the context also
                // counts against the interval.
                if (_isRecurring && _isRunning) {

                    int periodMs = (int)_interval.TotalMilliseconds;
                    long nextDue = Math.Max(1, periodMs - sw.ElapsedMilliseconds);

                    _timer?.Change(nextDue, Timeout.Infinite);
                }
            } catch (InvalidOperationException ex) {
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
            } catch (Exception ex) {
                LogAndTraceHelper.LogWarn(ex, $"Error in timer '{_description}': {ex.Message}. Ignoring and stopping timer.");
                Stop();
                throw;
            }
        }

        public void Stop() {
            if (!_isRunning) {
                return;
            }

            _isRunning = false;
            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
            _timer?.Dispose();
        }

        ~BlazorTimer() {
            doDispose();
        }

        public ValueTask DisposeAsync() {
            doDispose();
            GC.SuppressFinalize(this);
            return ValueTask.CompletedTask;
        }

        public void Dispose() {
            doDispose();
            GC.SuppressFinalize(this);
        }


        private void doDispose() {
            Stop();
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _timer = null;
        }

    }

    /// <summary>
    /// Time-limited waits for a cancel to finish, either through a task or through a wait handle;
    /// on timeout both log a warning and return false instead of throwing.
    /// </summary>
    internal static class BlazorWizardCancelCompletionHelper {
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Races the completion's task against a delay, five seconds by default. True means the
        /// task finished first, whether it ended with true, false, a fault or cancellation, since
        /// its bool result is not read. A null source throws InvalidOperationException naming the
        /// owner.
        /// </summary>
        public static async Task<bool> WaitForCompletionOrTimeoutAsync(
            TaskCompletionSource<bool> completion,
            string owner,
            TimeSpan? timeout = null) {
            if (completion == null) {
                throw new InvalidOperationException($"Cancel task source is null in {owner}.");
            }

            TimeSpan effectiveTimeout = timeout ?? DefaultTimeout;
            Task timeoutTask = Task.Delay(effectiveTimeout);
            Task completed = await Task.WhenAny(completion.Task, timeoutTask);

            if (completed == timeoutTask) {
                // The 0.# format prints five seconds as 5 and two and a half seconds as 2.5.
                LogAndTraceHelper.LogWarn($"Cancel completion in {owner} did not finish within {effectiveTimeout.TotalSeconds:0.#} seconds.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Polls the handle without blocking a thread: WaitOne(0) only tests the state, and the
        /// task sleeps between tests.
        /// </summary>
        public static async Task<bool> WaitForSignalOrTimeoutAsync(
            EventWaitHandle completion,
            string owner,
            TimeSpan? timeout = null) {
            if (completion == null) {
                throw new InvalidOperationException($"Cancel wait handle is null in {owner}.");
            }

            TimeSpan effectiveTimeout = timeout ?? DefaultTimeout;
            TimeSpan remaining = effectiveTimeout;

            while (!completion.WaitOne(0)) {
                if (remaining <= TimeSpan.Zero) {
                    LogAndTraceHelper.LogWarn($"Cancel signal in {owner} did not finish within {effectiveTimeout.TotalSeconds:0.#} seconds.");
                    return false;
                }

                // The last sleep is shortened to what is left: a 250 ms timeout sleeps 100, 100,
                // then 50 ms, tests once more and returns false if still unset. A zero timeout
                // makes a single test. The budget counts requested delays, so real elapsed time
                // can be longer.
                TimeSpan delay = remaining < PollInterval ? remaining : PollInterval;
                await Task.Delay(delay);
                remaining -= delay;
            }

            return true;
        }
    }

    public static class DxGridHelper {
        /// <summary>
        /// Picks the empty-grid text in priority order: no data source, still loading, empty
        /// source, active filter or search, otherwise generic. The search text appears only when
        /// the source has rows but none are shown, for example three rows and a search matching
        /// none.
        /// </summary>
        public static string GetEmptyDataAreaMessage<T>(IGrid grid) {
            bool hasActiveFilterOrSearch = grid.GetFilterCriteria() != null || !string.IsNullOrEmpty(grid.SearchText);
            // Loading is read from whether the grid's data-load task has already completed; the
            // task itself is not awaited.
            bool isLoading = !grid.WaitForDataLoadAsync().IsCompleted;

            if (grid.Data == null) {
                return "Bitte konfigurieren Sie Ihre Tabelle.";
            }

            if (isLoading) {
                return "Daten werden geladen…";
            }

            // Data is cast with as to IEnumerable<T>, so T must be the grid's item type for the
            // cast to succeed.
            if ((grid.Data as IEnumerable<T>).None()) {
                return "Keine Daten verfügbar.";
            }

            if (hasActiveFilterOrSearch) {
                return "Keine Ergebnisse für Ihre Suche.";
            }

            return "Keine Daten verfügbar.";
        }
    }

    public static class DxListBoxHelper {
        /// <summary>
        /// A list box only distinguishes loading from empty; there is no filter-specific text.
        /// </summary>
        public static string GetEmptyDataAreaMessage(ListBoxEmptyDataAreaTemplateContext context) {
            if (context.IsDataLoading) {
                return "Daten werden geladen…";
            }

            return "Keine Daten verfügbar.";
        }
    }

    public static class DxLocalizationHelper {
        /// <summary>
        /// Set on the first Connect so the handler is attached only once; without it each further
        /// call would add another subscription.
        /// </summary>
        private static bool _didConnect;

        public static void Connect() {
            if (_didConnect) {
                return;
            }

            _didConnect = true;
            XtraLocalizer.HandleAllThreadEvents();
            XtraLocalizer.QueryLocalizedString += XtraLocalizer_QueryLocalizedString;
        }

        /// <summary>
        /// Only DevExpress Blazor string IDs under a German current UI culture are handled; for
        /// anything else, and for IDs not listed below, e.Value is left unchanged.
        /// </summary>
        private static void XtraLocalizer_QueryLocalizedString(object? sender, XtraLocalizer.QueryLocalizedStringEventArgs e) {
            if (e.StringIDType != typeof(DevExpress.Blazor.Localization.DxBlazorStringId) ||
                !string.Equals(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "de", StringComparison.OrdinalIgnoreCase)) {
                return;
            }

            switch ((DevExpress.Blazor.Localization.DxBlazorStringId)e.StringID) {
                case DevExpress.Blazor.Localization.DxBlazorStringId.CommonTodayButton:
                    e.Value = "Heute";
                    break;
                case DevExpress.Blazor.Localization.DxBlazorStringId.CommonNowButton:
                    e.Value = "Jetzt";
                    break;
                case DevExpress.Blazor.Localization.DxBlazorStringId.DatePickerFormatDatePlaceholder:
                    e.Value = "Datum";
                    break;
                case DevExpress.Blazor.Localization.DxBlazorStringId.DatePickerFormatTimePlaceholder:
                    e.Value = "Zeit";
                    break;
                // The null-filter operator gets the same text as an empty data area.
                case DevExpress.Blazor.Localization.DxBlazorStringId.FilterRowOperatorsIsNull:
                    e.Value = "Keine Daten verfügbar.";
                    break;
            }
        }
    }
}

namespace NorvoFen.Main.UI.Helper {
    /// <summary>
    /// A datetime-local input bound to DateTime or DateTimeOffset, nullable or not; any other
    /// TValue throws once a value is parsed.
    /// </summary>
    public class ZpInputDateTime<TValue> : InputBase<TValue> {
        /// <summary>
        /// {0} is replaced with the bound field's name when parsing fails.
        /// </summary>
        [Parameter]
        public string ParsingErrorMessage { get; set; } = "The {0} field must be a date.";

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) {
            builder.OpenElement(0, "input");
            builder.AddMultipleAttributes(1, AdditionalAttributes);
            builder.AddAttribute(2, "type", "datetime-local");
            builder.AddAttribute(3, "class", CssClass);
            // CurrentValueAsString is produced by FormatValueAsString, so the browser receives
            // values in the seconds pattern.
            builder.AddAttribute(4, "value", BindConverter.FormatValue(CurrentValueAsString));
            // Bound on onchange, so the value updates when the browser commits the field; the
            // CurrentValueAsString setter runs TryParseValueFromString and records a validation
            // message when it fails.
            builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder<string?>(this, __value => CurrentValueAsString = __value, CurrentValueAsString ?? string.Empty));
            builder.CloseElement();
        }

        /// <summary>
        /// Always formats with the seconds pattern in the invariant culture; null or any other type
        /// yields null, which renders an empty field.
        /// </summary>
        protected override string? FormatValueAsString(TValue? value) => value switch {
            DateTime dateTime => BindConverter.FormatValue(dateTime, DateFormats[1], CultureInfo.InvariantCulture),
            DateTimeOffset dateTimeOffset => BindConverter.FormatValue(dateTimeOffset, DateFormats[1], CultureInfo.InvariantCulture),
            _ => null
        };

        /// <summary>
        /// Nullable is unwrapped so DateTime? and DateTimeOffset? share the non-nullable parsing
        /// paths. An unsupported type throws instead of producing a validation message.
        /// </summary>
        protected override bool TryParseValueFromString(string? value, out TValue result, [NotNullWhen(false)] out string? validationErrorMessage) {
            Type targetType = Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue);

            bool parsed;
            if (targetType == typeof(DateTime)) {
                parsed = TryParseDateTime(value, out result);
            } else if (targetType == typeof(DateTimeOffset)) {
                parsed = TryParseDateTimeOffset(value, out result);
            } else {
                throw new InvalidOperationException($"The type '{targetType}' is not a supported date type.");
            }

            if (parsed) {
                validationErrorMessage = null;

                return true;
            }

            validationErrorMessage = string.Format(ParsingErrorMessage, FieldIdentifier.FieldName);

            return false;
        }

        /// <summary>
        /// Tried in order: a value with minutes only matches the first pattern, one with seconds
        /// the second. FormatValueAsString relies on index 1 being the seconds pattern.
        /// </summary>
        private static readonly string[] DateFormats = {
            // date and time formats
            "yyyy-MM-ddTHH:mm",
            "yyyy-MM-ddTHH:mm:ss"
        };

        private static bool TryParseDateTime(string? value, out TValue result) {
            foreach (string format in DateFormats) {
                if (BindConverter.TryConvertToDateTime(value, CultureInfo.InvariantCulture, format, out var dateTimeResult)) {
                    // The cast goes through object because TValue is generic; a boxed DateTime
                    // unboxes to both DateTime and DateTime?, so either TValue works.
                    result = (TValue)(object)dateTimeResult;
                    return true;
                }
            }

            // On failure result is default, which is null for a nullable TValue.
            result = default!;
            return false;
        }

        private static bool TryParseDateTimeOffset(string? value, out TValue result) {
            foreach (string format in DateFormats) {
                if (BindConverter.TryConvertToDateTimeOffset(value, CultureInfo.InvariantCulture, format, out var dateTimeOffsetResult)) {

                    result = (TValue)(object)dateTimeOffsetResult;
                    return true;
                }
            }

            result = default!;
            return false;
        }
    }

    /// <summary>
    /// A text input that pushes its value on both change and input events, so the bound value
    /// updates on every keystroke.
    /// </summary>
    public class ZpInputText : InputBase<string> {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder) {
            builder.OpenElement(0, "input");
            builder.AddMultipleAttributes(1, AdditionalAttributes);
            builder.AddAttribute(2, "class", CssClass);
            // CurrentValue is rendered directly because a string needs no formatting.
            builder.AddAttribute(3, "value", BindConverter.FormatValue(CurrentValue));
            builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder<string?>(this, __value => CurrentValueAsString = __value, CurrentValueAsString ?? string.Empty));
            builder.AddAttribute(5, "oninput", EventCallback.Factory.CreateBinder<string?>(this, __value => CurrentValueAsString = __value, CurrentValueAsString ?? string.Empty));
            builder.CloseElement();
        }

        /// <summary>
        /// Parsing never fails; a null from the browser becomes an empty string, so the bound value
        /// is not null after an edit.
        /// </summary>
        protected override bool TryParseValueFromString(string? value, out string result, [NotNullWhen(false)] out string? validationErrorMessage) {
            result = value ?? string.Empty;
            validationErrorMessage = null;

            return true;
        }
    }


}
