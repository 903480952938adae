/*
 * Blazor welcome page of the licensing wizard that keeps a shared wizard model in step with the
 * entered license key. It sets the model's validity flag, a readable version name and whether the
 * purchase link shows, then asks the parent to refresh through NeedUpdateUi. On parameter set it
 * hooks the model's key-change callback, and after first render it triggers one refresh.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using System.Linq.Expressions;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Program.LicensingWizard.Content;

public sealed partial class LicensingWizardWelcomeComponent : RalvenorComponentBase
{
    [Parameter]
    public LicensingWizardComponentModel Model { get; set; } = null!;

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    /// <summary>
    /// Invokes the parent's callback without awaiting it, so the parent refresh runs
    /// asynchronously.
    /// </summary>
    private void updateUi()
    {
        NeedUpdateUi.InvokeAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Installs the handler only when none exists, so later parameter sets keep the existing
        // callback; a null Model skips this.
        if (Model is { OnLicenseKeyChanged.HasDelegate: false })
        {
            Model.OnLicenseKeyChanged = EventCallback.Factory.Create(this, new Action<Object?>(_ =>
            {
                updateUi();
            }));
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            updateUi();
        }
    }

    private void PurchaseLinkClick()
    {
        // Runs the online purchase command later from the host's idle queue rather than inside the
        // click handler.
        MainHost.Instance.IdleQueueProcessor.Add("Link BuyFromFreewareVersion.",
            () => { MainHost.Instance.ExecuteOnlineCommand("BuyFromFreewareVersion", null); });
    }

    /// <summary>
    /// Three states: true when the manager reports a valid key, null when the model's key is blank
    /// or whitespace, otherwise false; the version name is recomputed in every case.
    /// </summary>
    public void UpdateWelcomePage(LicenseManager? lm)
    {
        if (lm is { IsLicenseKeyValid: true })
        {
            if (Model is { })
            {
                Model.LicenseKeyValid = true;
            }
        }
        else if (string.IsNullOrWhiteSpace(Model?.LicenseKey))
        {
            if (Model is { })
            {
                Model.LicenseKeyValid = null; // no value entered yet
            }
        }
        else
        {
            if (Model is { })
            {
                Model.LicenseKeyValid = false;
            }
        }

        updateVersionName();
    }

    private void updateVersionName()
    {
        string licenseKeyVersionName;

        // Checks the text editor's value, which may differ from Model.LicenseKey tested above.
        var info = new LicenseManager();
        info.Initialize(MainHost.Instance);
        info.SetLicenseKey(Model?.TextEditLicenseKeyValue);

        if (info.IsLicenseKeyValid)
        {
            licenseKeyVersionName = string.Format(Resources.VersionName,
                RuntimeBaseConfiguration.ApplicationTitle, info.CurrentVersion?.Name);
        }
        else if (LicensePreviousVersionChecker.IsPrevVersion(Model?.TextEditLicenseKeyValue,
                     out var prevVersionMessage))
        {
            licenseKeyVersionName = prevVersionMessage;
        }
        else
        {
            licenseKeyVersionName = string.Empty;
        }

        if (Model is { })
        {
            Model.LicenseKeyUserReadableName = licenseKeyVersionName;
            // Hidden only for a valid non-freeware key.
            Model.ShowPurchaseLicenseLink = info.IsFreeware || !info.IsLicenseKeyValid;
        }
    }

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    public void SetBuyLinkVisibility(Boolean show)
    {
        if (Model is { })
        {
            Model.ShowPurchaseLicenseLink = show;
        }

        // Marshals the re-render onto the component's dispatcher.
        InvokeAsync(StateHasChanged);
    }
}
