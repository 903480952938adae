/*
 * Shows a modal popup that asks for a page name and then either a page template or an existing
 * page to copy. It creates the new page under a parent page or a project folder and closes the
 * modal with the new page's ID. The render tree is built by hand: a popup with header, body (name
 * box, two tabs, error alert) and footer buttons. The footer's Insert button calls Store, which
 * runs isValid, creates the page and closes the modal. The shared _isProcessing flag disables
 * Insert and blocks popup closing until a selector reports it has finished loading, and again
 * while Store works.
 */
using System.Linq.Expressions;
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;
using NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;

public sealed class InsertNewPageComponent : RalvenorComponentBase, IAsyncDisposable
{
    [Inject] private MainFormContext Context { get; set; }

    /// <summary>
    /// Set by isValid and shown as a red alert under the tabs; null or empty hides the alert.
    /// </summary>
    private string? errorMessage;
    /// <summary>
    /// Set before the modal is closed or cancelled, so OnPopupClosed and DisposeAsync do not cancel
    /// it a second time.
    /// </summary>
    private bool didOkOrCancel = false;
    /// <summary>
    /// Holds the created page's ID; it is set only when creation succeeds.
    /// </summary>
    private int? pageId;
    /// <summary>
    /// Index 0 is the template tab and index 1 is the copy-existing-page tab; it is bound two-way
    /// to DxTabs and picks both the validation rule and the creation branch in Store.
    /// </summary>
    private int activeTab = 0;
    /// <summary>
    /// The footer renders outside the EditForm, so the Insert button is tied to the form through
    /// this shared id in the HTML form attribute.
    /// </summary>
    private const string formId = "InsertNewPageForm";
    // flag is true at initialization
    private bool _isProcessing = true;

    private InsertNewPageModel Model { get; } = new InsertNewPageModel();
    /// <summary>
    /// Form inputs: MruExistingPageId stays 0 until a page is picked, and isValid rejects any value
    /// of 0 or below.
    /// </summary>
    private sealed class InsertNewPageModel
    {
        public string? PageName { get; set; }
        public string? PageStructureName { get; set; }
        public int MruExistingPageId { get; set; }
    }
    private readonly InsertNewPageComponentResult results = new InsertNewPageComponentResult();

    [CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; }

    /// <summary>
    /// If this equals ProjectFolderId or is 0 or below, the new page goes straight into the project
    /// folder instead of under a page.
    /// </summary>
    [Parameter] public int ParentPageId { get; set; }
    [Parameter] public int ProjectFolderId { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
    }
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // Runs only on the first render, once the markup exists, so later re-renders do not
            // take focus back.
            await JSRuntime.InvokeAsync<string>("focusEditor");
        }
    }

    private async Task HidePopupCancel()
    {
        // Set first so the Closed callback or disposal that follows does not cancel again.
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    private async Task Store()
    {
        // On failure errorMessage is already set; the click's EventCallback re-renders afterwards,
        // so the alert appears.
        if (!isValid())
            return;

        var project = MainHost.Instance.Project;
        // Switches the footer to the disabled busy button and makes the popup refuse to close
        // before any work starts.
        _isProcessing = true;
        await InvokeAsync(StateHasChanged);
        await InvokeAsync(async () =>
        {
            try
            {
                WebPage page;
                // Placement rule: with ParentPageId 0, or equal to ProjectFolderId, the page goes
                // into the folder; with ParentPageId 42 and ProjectFolderId 7 it goes under page
                // 42.
                if (ProjectFolderId == ParentPageId || ParentPageId <= 0)
                {
                    var projectFolder = project.PageManager.GetProjectFolderByID(ProjectFolderId);
                    if (projectFolder == null)
                        throw new Exception("Parent project folder not found.");
                    page = WebPageManager.FactorNewPage(projectFolder);
                    // Places the page after its last sibling: if the highest child position is 3,
                    // the new page gets 4.
                    page.OrderPosition = project.PageManager.GetMaxChildPosition(projectFolder) + 1;
                }
                else
                {
                    var pr = project.PageManager.GetPageByID(ParentPageId);
                    if (pr == null)
                        throw new Exception("Parent page not found.");

                    page = WebPageManager.FactorNewPage(pr);
                    page.OrderPosition = project.PageManager.GetMaxChildPosition(pr) + 1;
                }
                // isValid has already rejected empty or whitespace names, so the trimmed name is
                // never empty here.
                page.Name = Model.PageName?.Trim();

                if (activeTab == 0) // Use Template
                {
                    PageStructuresMaterializationHelper.MaterializePageStructureAndStorePage(project, page, Model.PageStructureName);
                }
                else if (activeTab == 1) // Use Existing Page
                {
                    // Uses the same folder-or-page rule as the placement above to pick the
                    // reference parent for the copy.
                    var refParentPageId = ProjectFolderId == ParentPageId || ParentPageId <= 0 ? ProjectFolderId : ParentPageId;
                    PageDuplicateForNewPageHelper.ClonePage(project, page, refParentPageId, Model.MruExistingPageId, ProjectFolderId);
                }
                else
                {
                    throw new Exception("Invalid tab.");
                }

                // Read after the helper has run.
                pageId = page.ID;
            }
            catch (Exception ex100)
            {
                // On failure the exception is reported and the lambda returns early, so the popup
                // stays open; the finally block still clears the busy state.
                MainHost.Instance.NotifyAboutException(ex100);
                return;
            }
            finally
            {
                // Runs on both success and failure, which re-enables the Insert button; on success
                // it runs before the modal closes.
                _isProcessing = false;
                await InvokeAsync(StateHasChanged);
            }
            // close popup
            this.didOkOrCancel = true;
            // Only reached on success, so pageId holds the new page's ID and the caller gets it as
            // the modal's Ok data.
            await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(new InsertNewPageComponentResult()
            {
                PageId = pageId.GetValueOrDefault()
            }));
        });
    }
    /// <summary>
    /// Checks in order, so the first failing rule sets the message: the name first, then the
    /// template name on tab 0, or the picked page on tab 1.
    /// </summary>
    private bool isValid()
    {
        if (string.IsNullOrWhiteSpace(Model.PageName))
        {
            errorMessage = "Bitte geben Sie einen Seitennamen ein.";
            return false;
        }

        if (activeTab == 0 && string.IsNullOrEmpty(Model.PageStructureName))
        {
            errorMessage = "Bitte wählen Sie eine Seitenvorlage aus.";
            return false;
        }
        if (activeTab == 1 && Model.MruExistingPageId <= 0)
        {
            errorMessage = "Bitte wählen Sie eine Seite aus.";
            return false;
        }

        errorMessage = null;
        return true;
    }

    void OnPopupClosing(PopupClosingEventArgs e)
    {
        e.Cancel = _isProcessing; // Popup cannot be closed while the form is being saved.
    }
    /// <summary>
    /// Handles the popup closing by other means, such as its close button, by cancelling the modal
    /// so the awaiting caller still gets a result.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    /// <summary>
    /// Callback from the template selector when it has finished loading; it clears the busy flag,
    /// which starts true, and so enables Insert.
    /// </summary>
    private async Task OnPageStructureSelectProcessingFinished()
    {
        _isProcessing = false;
        await Task.CompletedTask;
    }
    /// <summary>
    /// Same role for the existing-page selector; whichever selector reports first clears the flag.
    /// </summary>
    private async Task OnLruExistingPageSelectProcessingFinished()
    {
        _isProcessing = false;
        await Task.CompletedTask;
    }

    /// <summary>
    /// If the component goes away without OK or Cancel, the modal is cancelled so its result is
    /// completed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    /// <summary>
    /// The popup is always visible and ignores outside clicks; closing goes through OnPopupClosing,
    /// which refuses while _isProcessing is true.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", false);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        builder.AddComponentParameter(6, "Width", "var(--zp-popup-min-width)");
        builder.AddComponentParameter(7, "Height", "640px");
        builder.AddComponentParameter(8, "AllowDrag", true);
        builder.AddComponentParameter(9, "Scrollable", true);
        builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(11, "BodyCssClass", "zp-new-page-body");
        builder.AddComponentParameter(12, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, new Action<PopupClosingEventArgs>(OnPopupClosing)));
        builder.AddComponentParameter(13, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, new Func<Task>(OnPopupClosed)));
        // The templates ignore the IPopupElementInfo argument and render fixed content.
        builder.AddComponentParameter(14, "HeaderContentTemplate", new RenderFragment<IPopupElementInfo>(_ => RenderHeader));
        builder.AddComponentParameter(15, "BodyContentTemplate", new RenderFragment<IPopupElementInfo>(_ => RenderBody));
        builder.AddComponentParameter(16, "FooterContentTemplate", new RenderFragment<IPopupElementInfo>(_ => RenderFooter));
        builder.CloseComponent();
    }

    private void RenderHeader(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div class=\"p-1\">Neue Seite einfügen</div>");
    }

    private void RenderBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "data-bs-theme", "light");
        builder.OpenComponent<EditForm>(2);
        builder.AddAttribute(3, "id", formId);
        builder.AddComponentParameter(4, "Model", Model);
        // The form's content ignores the EditContext argument; Store does its own checks through
        // isValid.
        builder.AddComponentParameter(5, "ChildContent", new RenderFragment<EditContext>(_ => RenderFormContent));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DataAnnotationsValidator>(0);
        builder.CloseComponent();
        builder.OpenComponent<ValidationSummary>(1);
        builder.CloseComponent();

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "pb-0");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "zp-form-control");
        builder.OpenComponent<DxTextBox>(6);
        builder.AddComponentParameter(7, "NullText", "");
        builder.AddComponentParameter(8, "CssClass", "w-100 focus-me-on-load");
        builder.AddComponentParameter(9, "InputId", "textNameOfPage");
        // Two-way binding: TextChanged writes into the model, and TextExpression gives the field
        // for validation.
        builder.AddComponentParameter(10, "Text", Model.PageName);
        builder.AddComponentParameter(11, "TextChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => Model.PageName = value)));
        builder.AddComponentParameter(12, "TextExpression", (Expression<Func<string?>>)(() => Model.PageName));
        builder.CloseComponent();
        builder.AddMarkupContent(13, "<label>Name der neuen Seite</label>");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "pb-4");
        builder.OpenComponent<DxTabs>(16);
        builder.AddComponentParameter(17, "RenderMode", TabsRenderMode.OnDemand);
        // Two-way binding keeps activeTab in step with the tab the user selects, which Store and
        // isValid read.
        builder.AddComponentParameter(18, "ActiveTabIndex", activeTab);
        builder.AddComponentParameter(19, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, new Action<int>(value => activeTab = value)));
        builder.AddComponentParameter(20, "ChildContent", new RenderFragment(RenderTabPages));
        builder.CloseComponent();
        builder.CloseElement();

        // Shown only after a failed isValid, and hidden again once a later check passes.
        if (!string.IsNullOrEmpty(errorMessage))
        {
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "alert alert-danger");
            builder.AddAttribute(23, "role", "alert");
            builder.AddContent(24, errorMessage);
            builder.CloseElement();
        }
    }

    private void RenderTabPages(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxTabPage>(0);
        builder.AddComponentParameter(1, "Text", "Seitenvorlage verwenden");
        builder.AddComponentParameter(2, "ChildContent", new RenderFragment(RenderPageStructureTab));
        builder.CloseComponent();

        builder.OpenComponent<DxTabPage>(3);
        builder.AddComponentParameter(4, "Text", "Vorhandene Seite kopieren");
        builder.AddComponentParameter(5, "ChildContent", new RenderFragment(RenderExistingPageTab));
        builder.CloseComponent();
    }

    private void RenderPageStructureTab(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageStructureSelectComponent>(0);
        // FillingFinished is how this tab clears the busy flag once its list has loaded.
        builder.AddComponentParameter(1, "FillingFinished", EventCallback.Factory.Create(this, new Func<Task>(OnPageStructureSelectProcessingFinished)));
        builder.AddComponentParameter(2, "Value", Model.PageStructureName);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => Model.PageStructureName = value)));
        builder.CloseComponent();
    }

    private void RenderExistingPageTab(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MruExistingPageSelectComponent>(0);
        builder.AddComponentParameter(1, "FillingFinished", EventCallback.Factory.Create(this, new Func<Task>(OnLruExistingPageSelectProcessingFinished)));
        // The folder ID is passed so the selector can offer pages for that folder.
        builder.AddComponentParameter(2, "ProjectFolderId", ProjectFolderId);
        builder.AddComponentParameter(3, "Value", Model.MruExistingPageId);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<int>(this, new Action<int>(value => Model.MruExistingPageId = value)));
        builder.CloseComponent();
    }

    private void RenderFooter(RenderTreeBuilder builder)
    {
        // The busy button replaces the submit button while processing.
        if (_isProcessing)
        {
            // This busy button has no click handler, so Store cannot be started twice while
            // processing.
            builder.AddMarkupContent(0, "<button class=\"btn btn-primary\" disabled>Wird verarbeitet…</button>");
        }
        else
        {
            builder.OpenElement(1, "button");
            builder.AddAttribute(2, "class", "btn btn-primary");
            // Links this button outside the EditForm to the form through the shared id.
            builder.AddAttribute(3, "form", formId);
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)));
            builder.AddContent(5, "Einfügen");
            builder.CloseElement();
        }

        // Cancel is rendered in both states and calls HidePopupCancel directly, not through the
        // popup's Closing event.
        builder.OpenElement(6, "button");
        builder.AddAttribute(7, "class", "btn btn-secondary");
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(HidePopupCancel)));
        builder.AddContent(9, "Abbrechen");
        builder.CloseElement();
    }
}
