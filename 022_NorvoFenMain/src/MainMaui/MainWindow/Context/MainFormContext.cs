/*
 * Bundles the shared state of the main window into one object. It holds one communication hub, one
 * closing helper, and one context per UI area, each created with the instance and never replaced.
 * It also holds the required form reference, which must be set when the object is constructed.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using NorvoFen.Main.MainMaui.Components.Navigation;
using NorvoFen.Main.MainMaui.Components.PagesAndPreview;
using NorvoFen.Main.MainMaui.Components.Program.ManualUpdating;
using NorvoFen.Main.MainMaui.Components.Project;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.MainMaui.WebServer;
using NorvoFen.WinFormsWrapperHelper;

namespace NorvoFen.Main.MainMaui.MainWindow.Context;

/// <summary>
/// Kann von WinForms und Blazor verwendet werden.
/// </summary>
public sealed class MainFormContext : IDisposable, IAsyncDisposable
{
    public MainFormContext()
	{
    }

    public MainFormContextCommunication Communication { get; } = new();

    public MainFormContextClosingHelper ClosingHelper { get; } = new();

    public LeftNavigationContext LeftNavigation { get; } = new();
    public PagesAndPreviewContext PagesAndPreview { get; } = new();
    public UpdatingContext Updating { get; } = new();
    public ProjectContext Project { get; } = new();

    public Components.Modals.ModalContext Modals { get; } = new();

    public Components.Publishing.PublishingContext Publishing { get; } = new();

    /// <summary>
    /// nicht von Blazor siehe MainFormContextCommunication statt dessen!
    /// nur von WinForms nutzen um die Blazor (die ja im WebView läuft) aufzurufen!
    /// </summary>
    public required MauiMainForm MainForm { get; init; }

    /// <summary>
    /// Read through on every access, so it returns MauiProgramAdditions.LocalWebServerUrl as it is
    /// at call time.
    /// </summary>
    public string InternalKestrelWebApiServerUrl => MauiProgramAdditions.LocalWebServerUrl;

    #region Dispose

    /// <summary>
    /// Both explicit disposal paths funnel into doDispose, so cleanup placed there covers using and
    /// await using alike.
    /// </summary>
    void IDisposable.Dispose()
    {
        doDispose();
    }

    ValueTask IAsyncDisposable.DisposeAsync()
    {
        doDispose();
        // The async path does its work synchronously and returns an already completed ValueTask.
        return ValueTask.CompletedTask;
    }

    private void doDispose()
    {
    }

    #endregion Dispose
}
