/*
 * Renders one license-key entry step of a wizard and keeps the shared
 * LicensingWizardComponentModel in sync with it. The user types into a text box bound to
 * Model.LicenseKey, and the page shows a validity icon, a readable version name and, when flagged,
 * a purchase link. The owner of the page pushes state in through UpdateWelcomePage and
 * SetBuyLinkVisibility. In return, the component hooks Model.OnLicenseKeyChanged so that key
 * changes raise NeedUpdateUi back to the owner.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Encryption;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.LicensingV17;
using System.Windows.Forms.PropertyGridInternal;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard.Content;

public sealed class LicensingWizardWelcomeComponent : RalvenorComponentBase
{
    [Parameter]
    public LicensingWizardComponentModel Model { get; set; }

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    [Inject]
    MainFormContext Context { get; set; }

    /// <summary>
    /// The task from InvokeAsync is discarded, so the owner's handler is started but never awaited
    /// here.
    /// </summary>
    void updateUi()
    {
        NeedUpdateUi.InvokeAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();


        if (Model != null)
        {
            // A callback is only installed when none is set, so repeated parameter updates never
            // replace an existing delegate.
            if (Model.OnLicenseKeyChanged.HasDelegate == false)
            {
                Model.OnLicenseKeyChanged = EventCallback.Factory.Create(this, (object _) => updateUi());
            }
        }

    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Raising NeedUpdateUi once after the first render lets the owner evaluate the key as soon
        // as the page is visible.
        if (firstRender)
        {
            updateUi();
        }
    }


    /// <summary>
    /// The online command is queued on the host's idle queue rather than executed inside the click
    /// handler.
    /// </summary>
    void PurchaseLinkClick()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Link BuyFromFreewareVersion.", () => MainHost.Instance.ExecuteOnlineCommand("BuyFromFreewareVersion", null));
    }

    /// <summary>
    /// Sets a three-state flag: true when lm reports a valid key, null when the entered key is
    /// blank, and false otherwise. A null lm counts as invalid, so lm null with key "abc" gives
    /// false. No re-render is requested here.
    /// </summary>
    public void UpdateWelcomePage(LicenseManager lm)
    {
        if (lm?.IsLicenseKeyValid ?? false)
        {
            if(Model != null)
            {
                Model.LicenseKeyValid = true;
            }
        }
        else if (string.IsNullOrWhiteSpace(Model?.LicenseKey))
        {
            if(Model != null)
            {
                Model.LicenseKeyValid = null;
            }
        }
        else
        {
            if(Model != null)
            {
                Model.LicenseKeyValid = false;
            }
        }

        updateVersionName();
    }

    /// <summary>
    /// Builds its own LicenseManager and checks Model.TextEditLicenseKeyValue, not the lm given to
    /// UpdateWelcomePage. A valid key gives the resource-formatted title and version name.
    /// Otherwise the previous-version checker's name is used, and an empty string if neither
    /// applies.
    /// </summary>
    void updateVersionName()
    {
        string name;

        var lm = new LicenseManager();
        lm.Initialize(MainHost.Instance);

        lm.SetLicenseKey(Model?.TextEditLicenseKeyValue);

        if (lm.IsLicenseKeyValid)
        {
            name = string.Format(Resources.VersionName, RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle, lm.CurrentVersion?.Name);
        }
        else if (LicensePreviousVersionChecker.IsPrevVersion(Model?.TextEditLicenseKeyValue, out var prevVersionName))
        {
            name = prevVersionName;
        }
        else
        {
            name = string.Empty;
        }


        if(Model != null)
        {
            Model.LicenseKeyUserReadableName = name;

            // The link shows for freeware or invalid keys, so a valid freeware key still shows it.
            Model.ShowPurchaseLicenseLink = lm.IsFreeware || (lm.IsLicenseKeyValid == false);
        }
    }

    public void SetBuyLinkVisibility(bool show)
    {
        if(Model != null)
        {
            Model.ShowPurchaseLicenseLink = show;
        }

        // InvokeAsync marshals StateHasChanged onto the renderer's dispatcher, so this method can
        // be called from outside a render event.
        _ = InvokeAsync(StateHasChanged);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div class=\"pb-2\"><h3>Geben Sie Ihre Lizenznummer ein</h3>\n    <p>Ihre Lizenznummer finden Sie in der Rechnungs-E-Mail, die Sie direkt nach Ihrer Bestellung erhalten haben.</p></div>\n\n");
        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "pb-3");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "zp-form-control");
        builder.OpenComponent<DxTextBox>(5);
        builder.AddComponentParameter(6, "NullText", "");
        // The bound value updates only after typing pauses, not on every keystroke.
        builder.AddComponentParameter(7, "BindValueMode", BindValueMode.OnDelayedInput);
        builder.AddComponentParameter(8, "CssClass", "flex-grow-1 w-100");
        builder.AddComponentParameter(9, "Text", Model.LicenseKey);
        builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.LicenseKey = value));
        builder.AddComponentParameter(11, "TextExpression", (Expression<Func<string>>)(() => Model.LicenseKey));
        builder.CloseComponent();
        builder.AddMarkupContent(12, "\n        ");
        builder.AddMarkupContent(13, "<label>Lizenznummer</label>\n\n        ");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "zp-license-key-icon");

        // A blank key or unknown validity renders a transparent placeholder icon, which keeps the
        // icon slot's layout without showing a state.
        if (string.IsNullOrWhiteSpace(Model.LicenseKey) || Model?.LicenseKeyValid == null)
        {
            builder.AddMarkupContent(16, "<i class=\"bi bi-question-circle opacity-0\"></i>");
        }
        else if (Model.LicenseKeyValid.GetValueOrDefault())
        {
            // The three icon branches use distinct sequence numbers 16, 17 and 18, so switching
            // state swaps the rendered frame.
            builder.AddMarkupContent(17, "<i class=\"bi bi-check text-success\" title=\"Lizenznummer ist gültig\"></i>");
        }
        else
        {
            builder.AddMarkupContent(18, "<i class=\"bi bi-x text-danger\" title=\"Lizenznummer ist ungültig\"></i>");
        }

        // Closes, in order, the icon div, the form-control div and the outer pb-3 div.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(19, "\n\n");
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "pb-2");
        builder.OpenElement(22, "p");
        builder.AddAttribute(23, "class", "opacity-50");
        builder.AddContent(24, Model?.LicenseKeyUserReadableName);
        builder.CloseElement();

        // The explanatory paragraph and the purchase anchor are emitted only while
        // ShowPurchaseLicenseLink is true.
        if (Model?.ShowPurchaseLicenseLink ?? false)
        {
            builder.OpenElement(25, "p");
            builder.AddMarkupContent(26, "Die kostenlose Home-Edition darf nur für private Zwecke durch natürliche Privatpersonen produktiv verwendet werden. \n\t\t    ");
            builder.OpenElement(27, "a");
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PurchaseLinkClick));
            builder.AddContent(29, "Jetzt eine Lizenz erwerben");
            builder.CloseElement();
            builder.CloseElement();
        }

        // Closes the pb-2 div that wraps the version name and the optional purchase paragraph.
        builder.CloseElement();
    }
}
