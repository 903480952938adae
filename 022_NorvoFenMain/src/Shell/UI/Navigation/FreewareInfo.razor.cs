/*
 * Decides whether the freeware notice is shown and keeps that decision current while the component
 * lives. Visibility is true when the persisted "showFreewareInfo" value converts to true or the
 * license manager reports a freeware license. It is recomputed on each parameter set and on every
 * license change. The component subscribes to the license-change event after rendering and
 * unsubscribes through either dispose path. ExecuteShowFreewareInfo defers opening the licensing
 * wizard to the idle queue.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Diagnostics.CodeAnalysis;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Project.UI;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.LicensingV17;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using System.Runtime.CompilerServices;

namespace NorvoFen.Main.Shell.UI.Navigation;

public sealed partial class FreewareInfo : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
    #region fields

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    private bool showFreewareInfo = false;

    /// <summary>
    /// Records whether OnLicenseChanged is subscribed, so it is added at most once and removed only
    /// if it was added.
    /// </summary>
    private bool _addedHandler = false;
    #endregion


    private void recalculateUpdateUI()
    {
        Context.Project.Recalculate();
        showFreewareInfo
            = (ConvertHelper.ToBoolean(PersistanceHelper.DeserializeValue("showFreewareInfo"))) ||
            LicenseManager.Instance.IsFreeware;
    }

    protected override Task OnParametersSetAsync()
    {
        recalculateUpdateUI();
        return base.OnParametersSetAsync();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Subscribes on the first render, or on any later render while not subscribed, such as
        // after disposal has cleared the flag.
        if (firstRender || !_addedHandler)
        {
            _addedHandler = true;
            Context.Communication.OnLicenseChanged.Add(OnLicenseChanged, true);
        }
    }

    private void OnLicenseChanged(object? sender, EventArgs e)
    {
        // InvokeAsync runs the refresh and StateHasChanged on the component's dispatcher, and
        // discarding the task lets the event sender return without waiting.
        _ = InvokeAsync(() =>
        {
            recalculateUpdateUI();
            StateHasChanged();
        });
    }

    public void Dispose()
    {
        doDispose();
    }

    public async ValueTask DisposeAsync()
    {
        doDispose();

        await Task.CompletedTask;
    }

    /// <summary>
    /// Shared by Dispose and DisposeAsync, and clearing the flag before removing makes a second
    /// call do nothing.
    /// </summary>
    private void doDispose()
    {
        if (_addedHandler)
        {
            _addedHandler = false;
            Context.Communication.OnLicenseChanged.Remove(OnLicenseChanged);
        }
    }

    private void ExecuteShowFreewareInfo()
    {
        // Runs later on the idle queue rather than inside the UI event, and the wizard command
        // runs only if it is enabled.
        MainHost.Instance.IdleQueueProcessor.Add("Freeware-Link.", () =>
        {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                AppCommandTypes.ShowLicensingWizard);
        });
    }
}
