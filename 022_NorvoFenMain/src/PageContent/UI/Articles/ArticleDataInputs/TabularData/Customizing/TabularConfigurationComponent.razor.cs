/*
 * Shows a modal popup where a tabular data configuration is edited on three tabs (columns, styles,
 * HTML attributes), and returns the edited configuration when the user confirms. The static helper
 * clones the configuration as JSON and opens the component through the modal service. The
 * component copies its parameters once into a shared model that all three tab components edit. On
 * OK, the validation handler has each tab check itself and save into that model, then puts the
 * model's configuration into the result the modal closes with. Cancel, the popup's close button
 * and disposal without a choice each end in a cancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Content;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing;

public sealed class TabularConfigurationComponent : RalvenorComponentBase, IAsyncDisposable
{
    private TabularDataModel configuration = null!;

    /// <summary>
    /// Values equal as JSON, even distinct instances, are ignored, so a re-sent parameter neither
    /// replaces the field nor raises ConfigurationChanged. A value that differs replaces the field
    /// but not Model.Configuration, which is copied only on the first parameter pass.
    /// </summary>
    [Parameter]
    public TabularDataModel Configuration
    {
        get => configuration;
        set
        {
            if (!NorvoFenJsonHelper.EqualsAsJson(configuration, value))
            {
                configuration = value;
                ConfigurationChanged.InvokeAsync(configuration);
            }
        }
    }

    [Parameter]
    public EventCallback<TabularDataModel> ConfigurationChanged { get; set; }

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    private TabularDataCompositeData data = null!;

    /// <summary>
    /// Uses the same JSON-equality guard as Configuration: only a differing value replaces the
    /// field and raises DataChanged.
    /// </summary>
    [Parameter]
    public TabularDataCompositeData Data
    {
        get => data;
        set
        {
            if (!NorvoFenJsonHelper.EqualsAsJson(data, value))
            {
                data = value;
                DataChanged.InvokeAsync(data);
            }
        }
    }

    [Parameter]
    public EventCallback<TabularDataCompositeData> DataChanged { get; set; }

    /// <summary>
    /// One instance is handed to all three tab components and to the EditContext, so their edits
    /// meet in one object.
    /// </summary>
    private TabularConfigurationComponentModel Model { get; } = new();

    /// <summary>
    /// Supplied by the modal host, and used to close the dialog with a result or to cancel it.
    /// </summary>
    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = null!;

    #region Logik

    private void updateUi()
    {
    }

    private void initiallyFill()
    {
        // nichts
    }

    #endregion

    #region OnXY

    /// <summary>
    /// Created once and handed to the modal on OK; its Configuration is filled during validation.
    /// </summary>
    private readonly TabularConfigurationComponentResult results = new();

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        initiallyFill();
        updateUi();

        // Model is filled only on the first parameter pass, so later passes, such as a parent
        // re-render, do not throw away edits the tabs have saved into Model.
        if (!everSet)
        {
            everSet = true;

            // A missing configuration on the first pass throws instead of opening an empty dialog.
            // Data may be null, since the modal helper does not pass it.
            Model.Configuration = this.Configuration ?? throw new InvalidOperationException("Konfiguration ist null.");
            Model.Data = this.Data;
        }

        // Built once over Model, so the validation handler is subscribed a single time. The
        // message store belongs to this context and is where the tabs and the handler put their
        // messages.
        if (editContext is null)
        {
            editContext = new EditContext(Model);
            editContext.OnValidationRequested += HandleValidationRequested;

            //see https://docs.microsoft.com/de-de/aspnet/core/blazor/components/data-binding?view=aspnetcore-8.0
            messageStore = new ValidationMessageStore(editContext);
        }
    }

    /// <summary>
    /// Runs when the form is validated, for example on submit before OnValidSubmit is decided. Each
    /// tab component that exists checks itself into the store, then each saves into Model; the save
    /// runs whether or not messages were added. Any message left in the store makes validation
    /// fail, so OnValidSubmit is not raised.
    /// </summary>
    private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
    {
        try
        {
            messageStore?.Clear();

            columnsComponent?.CheckIsValid(messageStore);
            stylesComponent?.CheckIsValid(messageStore);
            htmlAttribsComponent?.CheckIsValid(messageStore);

            columnsComponent?.SaveChanges();
            stylesComponent?.SaveChanges();
            htmlAttribsComponent?.SaveChanges();

            // The result points at Model's configuration object itself, which is the JSON clone
            // when the dialog was opened through the helper.
            results.Configuration = Model.Configuration;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, null);
            messageStore?.Add(() => Model.Configuration, ex.Message);
        }
    }

    private async Task HidePopupOK()
    {
        // The flag is set before closing so that OnPopupClosed and DisposeAsync, which can follow
        // the close, do not cancel a second time.
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(results));
    }

    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// A close that came from neither button, such as the header close button, is turned into a
    /// cancel so the caller still gets a cancelled result.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel) await HidePopupCancel();
    }

    /// <summary>
    /// Set after the first parameter pass and guards the one-time copy into Model.
    /// </summary>
    private bool everSet;

    /// <summary>
    /// If the component is disposed before OK or Cancel, the modal is still cancelled.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    #endregion

    private EditContext? editContext;
    private ValidationMessageStore? messageStore;

    /// <summary>
    /// Set by the reference captures in the render tree and null until that tab has been rendered,
    /// so every use goes through ?. or a null check.
    /// </summary>
    private TabularDataColumnsContentComponent? columnsComponent;
    private TabularDataStylesContentComponent? stylesComponent;
    private TabularDataHtmlAttribsContentComponent? htmlAttribsComponent;

    /// <summary>
    /// Passes a change from the styles tab on to the HTML tab, and does nothing if that tab's
    /// component does not exist yet.
    /// </summary>
    private async Task OnStylesComponentContentChanged(StylesComponentContentChangedEventArgs arg)
    {
        if (htmlAttribsComponent is not null)
            await htmlAttribsComponent.NotifyOtherChanged(arg);
    }

    /// <summary>
    /// The reverse direction: a change from the HTML tab reaches the styles tab if it exists.
    /// </summary>
    private async Task OnHtmlAttribsComponentContentChanged(HtmlAttribsComponentContentChangedEventArgs arg)
    {
        if (stylesComponent is not null)
            await stylesComponent.NotifyOtherChanged(arg);
    }

    /// <summary>
    /// Two-way bound to the tab strip so the selected tab is kept across re-renders.
    /// </summary>
    private int activeTabIndex;
    private const string formId = "TabularConfigurationComponentForm";
    /// <summary>
    /// Set by OK and Cancel; OnPopupClosed and DisposeAsync check it so they do not cancel again.
    /// </summary>
    private bool didOkOrCancel;



    /// <summary>
    /// The integer arguments are render-tree sequence numbers, and each must stay unique and fixed
    /// within this method for Blazor's diffing. The popup is always visible and ignores outside
    /// clicks, so it is left only through OK, Cancel or its close button. Its Closed callback leads
    /// to OnPopupClosed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RalvenorDxPopup>(0);
        __builder.AddComponentParameter(1, "AllowResize", true);
        __builder.AddComponentParameter(2, "Visible", true);
        __builder.AddComponentParameter(3, "ShowHeader", true);
        __builder.AddComponentParameter(4, "ShowFooter", true);
        __builder.AddComponentParameter(5, "ShowCloseButton", true);
        __builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
        __builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
        __builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
        __builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
        __builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
        __builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
        __builder.AddComponentParameter(12, "AllowDrag", true);
        __builder.AddComponentParameter(13, "Scrollable", true);
        __builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
        __builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
        __builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        __builder.AddAttribute(17, "HeaderContentTemplate", new RenderFragment<IPopupElementInfo>((IPopupElementInfo context) => (RenderFragment)delegate (RenderTreeBuilder __builder2)
        {
            __builder2.AddMarkupContent(18, "\r\n\t\tKonfiguration\r\n\t");
        }));
        __builder.AddAttribute(19, "BodyContentTemplate", new RenderFragment<IPopupElementInfo>((IPopupElementInfo context) => (RenderFragment)delegate (RenderTreeBuilder __builder2)
        {
            __builder2.OpenElement(20, "div");
            __builder2.AddAttribute(21, "class", "h-100");
            __builder2.OpenComponent<EditForm>(22);
            __builder2.AddComponentParameter(23, "id", formId);
            // The form uses the context built in OnParametersSetAsync, so a submit raises
            // HandleValidationRequested before OnValidSubmit decides whether to close with OK.
            __builder2.AddComponentParameter(24, "EditContext", editContext);
            __builder2.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async (EditContext e) =>
            {
                await HidePopupOK();
            }));
            __builder2.AddAttribute(26, "ChildContent", new RenderFragment<EditContext>((EditContext formContext) => (RenderFragment)delegate (RenderTreeBuilder __builder3)
            {
                // The validator adds data-annotation checks on Model. The summary lists those
                // together with the messages put into messageStore.
                __builder3.OpenComponent<DataAnnotationsValidator>(27);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(28, "\r\n\t\t\t\t");
                __builder3.OpenComponent<ValidationSummary>(29);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(30, "\r\n\r\n\t\t\t\t");
                __builder3.OpenComponent<DxTabs>(31);
                // Tabs render on demand, so a tab's content component, and the reference captured
                // for it, exists only once that tab has been shown.
                __builder3.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
                __builder3.AddComponentParameter(33, "TabsPosition", TabsPosition.Left);
                __builder3.AddComponentParameter(34, "ActiveTabIndex", activeTabIndex);
                __builder3.AddComponentParameter(35, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, delegate (int __value)
                {
                    activeTabIndex = __value;
                }));
                __builder3.AddAttribute(36, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder4)
                {
                    __builder4.OpenComponent<DxTabPage>(37);
                    __builder4.AddComponentParameter(38, "Text", "Spalten");
                    __builder4.AddAttribute(39, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder5)
                    {
                        __builder5.OpenComponent<TabularDataColumnsContentComponent>(40);
                        // All three tabs get the same Model, so a value one tab saves is what the
                        // other tabs and the result see.
                        __builder5.AddComponentParameter(41, "Model", Model);
                        // The captured reference is what HandleValidationRequested and the change
                        // handlers call into.
                        __builder5.AddComponentReferenceCapture(42, delegate (object __value)
                        {
                            columnsComponent = (TabularDataColumnsContentComponent)__value;
                        });
                        __builder5.CloseComponent();
                    });
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(43, "\r\n\t\t\t\t\t");
                    __builder4.OpenComponent<DxTabPage>(44);
                    __builder4.AddComponentParameter(45, "Text", "Stile");
                    __builder4.AddAttribute(46, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder5)
                    {
                        __builder5.OpenComponent<TabularDataStylesContentComponent>(47);
                        __builder5.AddComponentParameter(48, "Model", Model);
                        // The styles and HTML tabs each report their changes here and learn of the
                        // other's changes through the two handlers.
                        __builder5.AddComponentParameter(49, "OnContentChanged", EventCallback.Factory.Create<StylesComponentContentChangedEventArgs>(this, OnStylesComponentContentChanged));
                        __builder5.AddComponentReferenceCapture(50, delegate (object __value)
                        {
                            stylesComponent = (TabularDataStylesContentComponent)__value;
                        });
                        __builder5.CloseComponent();
                    });
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(51, "\r\n\t\t\t\t\t");
                    __builder4.OpenComponent<DxTabPage>(52);
                    __builder4.AddComponentParameter(53, "Text", "HTML");
                    __builder4.AddAttribute(54, "ChildContent", (RenderFragment)delegate (RenderTreeBuilder __builder5)
                    {
                        __builder5.OpenComponent<TabularDataHtmlAttribsContentComponent>(55);
                        __builder5.AddComponentParameter(56, "Model", Model);
                        __builder5.AddComponentParameter(57, "OnContentChanged", EventCallback.Factory.Create<HtmlAttribsComponentContentChangedEventArgs>(this, OnHtmlAttribsComponentContentChanged));
                        __builder5.AddComponentReferenceCapture(58, delegate (object __value)
                        {
                            htmlAttribsComponent = (TabularDataHtmlAttribsContentComponent)__value;
                        });
                        __builder5.CloseComponent();
                    });
                    __builder4.CloseComponent();
                });
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.AddAttribute(59, "FooterContentTemplate", new RenderFragment<IPopupElementInfo>((IPopupElementInfo context) => (RenderFragment)delegate (RenderTreeBuilder __builder2)
        {
            __builder2.OpenElement(60, "div");
            __builder2.OpenElement(61, "button");
            __builder2.AddAttribute(62, "type", "button");
            __builder2.AddAttribute(63, "class", "btn btn-primary");
            // OK hands the form's EditContext and HidePopupOK to ValidateAndSubmitEditFormAsync
            // instead of closing directly.
            __builder2.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK);
            }));
            __builder2.AddContent(65, "OK");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(66, "\r\n\t\t\t");
            __builder2.OpenElement(67, "button");
            __builder2.AddAttribute(68, "class", "btn btn-secondary");
            // Cancel closes without validating or saving into the result.
            __builder2.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                await HidePopupCancel();
            }));
            __builder2.AddContent(70, "Abbrechen");
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }
}

public static class TabularConfigurationComponentHelper
{
    /// <summary>
    /// Opens the dialog on a JSON clone, so the caller's instance is not handed to the component;
    /// on OK the result's Configuration is that edited clone. Data is not passed, so the
    /// component's Data and Model.Data stay null on this path.
    /// </summary>
    public static async Task<ModalResult> ShowTabularConfigurationComponent(this IModalService modal, TabularDataModel configuration)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            #region EMMch

            var tmpConfiguration = configuration.CloneAsJson();

            var options = new ModalOptions
            {
                UseCustomLayout = true,
            };
            var parameters = new ModalParameters
            {
                { "Configuration", tmpConfiguration }
            };

            var dialog = modal.Show<TabularConfigurationComponent>(string.Empty, parameters, options);
            var mr = await dialog.Result;

            return mr;

            #endregion
        });
    }

    /// <summary>
    /// Runs the dialog from outside the Blazor UI by posting an action to the main form's
    /// communication channel. Returns null when there is no main form, when the dialog was not
    /// confirmed, or when the action has not set a result by the time InvokeAsync completes.
    /// </summary>
    public static async Task<TabularConfigurationComponentResult?> ShowTabularConfigurationComponentFromWinFormsIntelli(
        TabularDataModel configuration,
        string description = "Tabellenkonfiguration bearbeiten.")
    {
        var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
        if (mainForm is null) return null;

        TabularConfigurationComponentResult? result = null;

        await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new()
        {
            Description = description,
            Action = async main =>
            {
                var da = await main.Modal.ShowTabularConfigurationComponent(configuration);
                // A cancelled or dismissed dialog leaves result null.
                if (!da.Confirmed) return;

                result = da.GetData<TabularConfigurationComponentResult>();
            }
        });

        return result;
    }
}

/// <summary>
/// Payload of a confirmed dialog; Configuration refers to the edited model configuration.
/// </summary>
public sealed class TabularConfigurationComponentResult
{
    public TabularDataModel? Configuration { get; set; }
}

/// <summary>
/// Edit model behind the EditContext, filled once from the component's parameters and shared by the
/// three tab components.
/// </summary>
public sealed class TabularConfigurationComponentModel
{
    public TabularDataModel? Configuration { get; set; }
    public TabularDataCompositeData? Data { get; set; }
}
