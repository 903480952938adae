using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Project.UI;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.Program.ManualUpdating;
using NorvoFen.Main.InternalWebServer;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Publishing;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.Shell.UI.PagesAndPreview;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;

namespace NorvoFen.Main.Shell.MainWindow.Context;

/// <summary>
/// Holds the contexts shared by the form and the Blazor UI. Disposal currently releases nothing.
/// </summary>
public sealed class MainFormContext : IDisposable, IAsyncDisposable
{
    public required MainShellForm MainForm { init; get; }

    public MainFormContextCommunication Communication { get; } = new();

    public MainFormContextClosingHelper ClosingHelper { get; } = new();

    public LeftNavigationContext LeftNavigation { get; } = new();

    public PagesAndPreviewContext PagesAndPreview { get; } = new();

    public UpdatingContext Updating { get; } = new();

    public ProjectContext Project { get; } = new();

    public ModalContext Modals { get; } = new();

    public PublishingContext Publishing { get; } = new();

    public string InternalKestrelWebApiServerUrl => InternalWebServerHost.LocalWebServerUrl;

    void IDisposable.Dispose()
    {
        doDispose();
    }

    ValueTask IAsyncDisposable.DisposeAsync()
    {
        doDispose();
        return ValueTask.CompletedTask;
    }

    private void doDispose()
    {
    }
}

/// <summary>
/// Helper zum koordinierten asynchronen Schließen des Shell Apps und dem Main Form Window
/// <para/>
/// Soll helfen, dass ein Abkacken verhindert wird, wenn bestimmte Synchronisationen noch pending sind, z. B.: Nach dem Unlock Project
/// </summary>
public sealed class MainFormContextClosingHelper
{
    /// <summary>
    /// Completes only once, so later NotifyCanClose calls have no effect, and a second close
    /// sequence sees the first signal as already given.
    /// </summary>
    private readonly TaskCompletionSource<bool> _closeCompletionSource = new();
    private volatile bool _isInsideClosing;

    private bool IsInsideClosing
    {
        set => _isInsideClosing = value;
        get => _isInsideClosing;
    }

    /// <summary>
    /// Stellt fest ob das Schließen bereits angefangen hat; andernfalls wird es angefangen.
    /// <para/>
    /// Danach via <see cref="WaitUntilCanClose"/> auf das Signal zum Schließen warten.
    /// </summary>
    /// <returns>
    /// Returns true if the closing process hasn't started yet; otherwise, false.
    /// </returns>
    public bool BeginClose()
    {
        // Check and set are two separate steps, so two threads calling at the same time can both
        // get true.
        if( _isInsideClosing )
        {
            LogAndTraceHelper.LogWarn( $"[MFCCH] {nameof(BeginClose)}: Already inside closing." );
            return false;
        }

        LogAndTraceHelper.LogInfo( $"[MFCCH] {nameof(BeginClose)}: Inside closing." );
        IsInsideClosing = true;
        return true;
    }

    public void NotifyCanClose()
    {
        LogAndTraceHelper.LogInfo( $"[MFCCH] {nameof(NotifyCanClose)}: Can close now." );
        _closeCompletionSource.TrySetResult( true );
    }

    /// <summary>
    /// Returns at once unless BeginClose ran first. It returns after the signal or the timeout,
    /// whichever comes first, without throwing on timeout, and always clears the closing flag
    /// afterwards.
    /// </summary>
    public async Task WaitUntilCanClose( TimeSpan timeout )
    {
        if( !IsInsideClosing )
        {
            LogAndTraceHelper.LogWarn( $"[MFCCH] {nameof(WaitUntilCanClose)}: Not inside closing." );
            return;
        }

        LogAndTraceHelper.LogInfo( $"[MFCCH] {nameof(WaitUntilCanClose)}: Waiting for close signal." );
        try
        {
            // ConfigureAwait(false) means code after the await may run off the UI thread.
            Task completedTask = await Task.WhenAny( _closeCompletionSource.Task, Task.Delay( timeout ) ).ConfigureAwait( false );

            if( completedTask == _closeCompletionSource.Task )
            {
                LogAndTraceHelper.LogInfo( $"[MFCCH] Close signal received." );
                return;
            }

            LogAndTraceHelper.LogWarn( $"[MFCCH] Timeout waiting for close signal." );
        }
        finally
        {
            IsInsideClosing = false;
        }
    }
}

public sealed class MainFormContextCommunication
{
    public EventCallback<MessageFromWinFormsModel> OnMessageFromWinForms { get; set; }
    public EventCallback<ActionMessageFromWinFormsModel> OnActionMessageFromWinForms { get; set; }
    public EventCallback<AsyncActionMessageFromWinFormsModel> OnAsyncActionMessageFromWinForms { get; set; }

    public EventCallback<MessageFromBlazorModel> OnMessageFromBlazor { get; set; }

    public EventCallback<MessageFromJavaScriptModel> OnMessageFromJavaScript { get; set; }

    public Func<string, object, AlternativeNotifyInlineEditingScriptDelegate, Task<object>> OnNonVisualCommunicationWebApiCall { get; set; }

    public Func<string, object, AlternativeNotifyInlineEditingScriptDelegate, Task> OnNotifyBlazorWebApiCall { get; set; }

    public Func<int?> OnGetPageTreeSelectedPageID { get; set; }
    
    public Func<int?> OnGetPageTreeSelectedProjectFolderID { get; set; }
    
    /// <summary>
    /// Gets the ModalService.
    /// </summary>
    /// <remarks>
    /// Since the ModalService is unavailable at launch, it must be injected from within the Blazor part of the Shell app via an invocation of a MessageFromWinFormsModel.
    /// </remarks>
    public Func<Blazored.Modal.Services.IModalService> OnGetModalService { get; set; }

    public EventCallback<string> OnShowLoadingPanel { get; set; }

    public EventCallback<LoadingPanelShowRequest> OnShowLoadingPanelRequest { get; set; }

    public EventCallback OnHideLoadingPanel { get; set; }

    public FastSmartWeakEvent<EventHandler> OnLicenseChanged { get; } = new();

    public FastSmartWeakEvent<EventHandler> OnProjectLoaded { get; } = new();

    public FastSmartWeakEvent<EventHandler> OnProjectPublished { get; } = new();

    public FastSmartWeakEvent<EventHandler> OnProjectClosed { get; } = new();

    public FastSmartWeakEvent<EventHandler> OnNeedReloadPageTree { get; } = new();
}
