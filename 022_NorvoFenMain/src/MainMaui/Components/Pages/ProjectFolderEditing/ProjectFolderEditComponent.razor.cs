/*
 * Shows a modal popup for editing one project folder, with the render tree built by hand. On the
 * first parameter set it decides whether two tabs are visible, loads the folder by id into the
 * shared Model and creates an EditContext. Each tab is a child component that gets the same Model
 * and is captured by reference. When the form validates, every captured tab checks itself and
 * saves into the folder, and then the folder validates itself. A valid submit stores the folder
 * and closes the modal with Ok; Cancel, the close button or disposal without OK or Cancel cancel
 * it, and didOkOrCancel stops a second close.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using System.Linq.Expressions;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing;

public sealed class ProjectFolderEditComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Set by the modal parameters; it is looked up only while Model.ProjectFolder is still null,
    /// so a later change does not reload the folder.
    /// </summary>
    [Parameter]
    public int ProjectFolderId { get; set; }

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// The enclosing modal instance, used to close with Ok or to cancel.
    /// </summary>
    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = null!;

    /// <summary>
    /// Created once over Model; messageStore holds the tab and folder errors that ValidationSummary
    /// shows.
    /// </summary>
    private EditContext? editContext;
    private ValidationMessageStore? messageStore;

    /// <summary>
    /// Passed by reference to every tab, so all tabs edit the same ProjectFolder object.
    /// </summary>
    private ProjectFolderEditComponentModel Model { get; } = new();
    private readonly ProjectFolderEditComponentResult results = new();

    /// <summary>
    /// Filled by reference capture when a tab's component renders; a tab whose component has not
    /// rendered stays null and is skipped by the ?. calls.
    /// </summary>
    private ProjectFolderEditAttributesComponent? attributesComponent;
    private ProjectFolderEditOpenGraphComponent? openGraphComponent;
    private ProjectFolderEditPageComponent? pageComponent;
    private ProjectFolderEditPermissionsComponent? permissionsComponent;
    private ProjectFolderEditFileComponent? fileComponent;
    private ProjectFolderEditExtendedComponent? extendedComponent;
    private ProjectFolderEditExtraMenuComponent? extraMenuComponent;

    private bool showPermissions;
    private bool showExtraMenu;
    /// <summary>
    /// Set before any close so the Closed event and DisposeAsync do not cancel a second time.
    /// </summary>
    private bool didOkOrCancel;
    private bool _initiallyFilled;

    /// <summary>
    /// The footer buttons are outside the EditForm, and this id lets the OK button submit that form
    /// through the HTML form attribute.
    /// </summary>
    private const string formId = "ProjectFolderEditForm";

    private void updateUi() 
    {
    }
    
    /// <summary>
    /// Runs its body only on the first call, which sets the tab visibility flags.
    /// </summary>
    private void initiallyFill()
    {
	    if (this._initiallyFilled)
		    return;

	    this._initiallyFilled = true;

	    var project = MainHost.Instance.Project;

	    this.showPermissions = LicenseManager.Instance.HasFeature(FeatureTypes.ProjectPermissions);
	    if (this.showPermissions)
	    {
		    // The tab is hidden when the current user is known not to be an administrator or user
		    // management is disabled; with no current user the first test is null == false, which
		    // is false, so it does not hide the tab.
		    if (project.SettingsGeneral.CurrentUser?.IsAdministrator == false || project.SettingsGeneral.UserManagementDisabled == true)
		    {
			    this.showPermissions = false;
		    }
	    }

	    var extraMenuController = new ExtraMenuController(project);
	    this.showExtraMenu = extraMenuController.WantExtraMenu;
    }

    protected override async Task OnParametersSetAsync()
    {
	    await base.OnParametersSetAsync();
	    
	    this.initiallyFill();

	    updateUi();

	    // An unknown id throws out of the lifecycle method, so the popup cannot open on a missing
	    // folder.
	    if (this.Model.ProjectFolder == null)
	    {
		    var p = MainHost.Instance.Project.PageManager.GetProjectFolderByID(this.ProjectFolderId) ??
				throw new InvalidOperationException($"Projektordner mit ID {this.ProjectFolderId} nicht gefunden.");

		    this.Model.ProjectFolder = p;
	    }
	    
	    // Created only once so the handler is subscribed a single time and stored messages survive
	    // later parameter sets.
	    if (editContext == null)
	    {
		    this.editContext = new EditContext(this.Model);

		    editContext.OnValidationRequested += HandleValidationRequested;

		    this.messageStore = new ValidationMessageStore(editContext);
	    }
    }

    /// <summary>
    /// Runs when the EditForm validates on submit, and any message added here blocks OnValidSubmit
    /// and so blocks HidePopupOK.
    /// </summary>
    private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
    {
	    try
	    {
		    // Bisherige Messages löschen
		    messageStore?.Clear();

		    attributesComponent?.CheckIsValid(messageStore);
		    openGraphComponent?.CheckIsValid(messageStore);
		    pageComponent?.CheckIsValid(messageStore);
		    permissionsComponent?.CheckIsValid(messageStore);
		    fileComponent?.CheckIsValid(messageStore);
		    extendedComponent?.CheckIsValid(messageStore);
		    extraMenuComponent?.CheckIsValid(messageStore);

		    // Saving runs even when a check above has added messages, so the folder already holds
		    // the edits when it validates itself below.
		    attributesComponent?.SaveChanges();
		    openGraphComponent?.SaveChanges();
		    pageComponent?.SaveChanges();
		    permissionsComponent?.SaveChanges();
		    fileComponent?.SaveChanges();
		    extendedComponent?.SaveChanges();
		    extraMenuComponent?.SaveChanges();

		    try
		    {
			    this.Model.ProjectFolder?.Validate(true);
		    }
		    catch (ValidationException e)
		    {
			    // Folder errors are bound to the Name field so they appear in the summary.
			    messageStore?.Add(() => this.Model.ProjectFolder!.Name, e.Message);
		    }
	    }
	    catch (Exception e)
	    {
		    MainHost.Instance.NotifyAboutException(e);
		    messageStore?.Add(() => this.Model.ProjectFolder!.Name, e.Message);
	    }
    }

    /// <summary>
    /// Reached only after a valid submit; if Store throws, the error is shown and the popup stays
    /// open with didOkOrCancel still false.
    /// </summary>
    private async Task HidePopupOK()
    {
	    try
	    {
		    this.Model.ProjectFolder?.Store(StoreInformation.All);
		    // A null folder gives an id of 0.
		    results.ProjectFolderId = this.Model.ProjectFolder?.ID ?? 0;
	    }
	    catch (Exception e)
	    {
		    MainHost.Instance.NotifyAboutException(e);

		    messageStore?.Add(() => Model.ProjectFolder!.Name, e.Message);
		    return;
	    }

	    this.didOkOrCancel = true;

	    await BlazoredModal.CloseAsync(ModalResult.Ok(results));
    }

    private async Task HidePopupCancel()
    {
	    this.didOkOrCancel = true;

	    await this.BlazoredModal.SafeCancelAsync();
    }

    // Falls der Modal geschlossen wird, ohne dass OK oder Abbrechen gedrückt wurde
    private async Task OnPopupClosed()
    {
	    // Covers closing by other means such as the header close button, so the modal still ends
	    // as cancelled.
	    if (!this.didOkOrCancel)
	    {
		    await HidePopupCancel();
	    }
    }

    public async ValueTask DisposeAsync()
    {
	    // If the component is disposed while the modal is still open and neither button was used,
	    // the modal is cancelled.
	    if (!this.didOkOrCancel)
	    {
		    await HidePopupCancel();
	    }
    }

    /// <summary>
    /// Raised only by the Name tab; it refreshes the lists of the file and extended tabs if they
    /// have rendered.
    /// </summary>
    private void OnNeedRebuildOthers()
    {
	    this.fileComponent?.RebuildLists();
        this.extendedComponent?.RebuildLists();
    }

    /// <summary>
    /// The popup is always Visible; its lifetime is the modal's, and a click outside does not close
    /// it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
	    // The templates ignore their IPopupElementInfo argument.
	    RenderFragment<IPopupElementInfo> headerTemplate = _ => headerBuilder => headerBuilder.AddContent(0, "Projektordner");
	    RenderFragment<IPopupElementInfo> bodyTemplate = _ => buildBody;
	    RenderFragment<IPopupElementInfo> footerTemplate = _ => buildFooter;

	    builder.OpenComponent<RalvenorDxPopup>(0);
	    builder.AddComponentParameter(1, "AllowResize", true);
	    builder.AddComponentParameter(2, "Visible", true);
	    builder.AddComponentParameter(3, "ShowHeader", true);
	    builder.AddComponentParameter(4, "ShowFooter", true);
	    builder.AddComponentParameter(5, "ShowCloseButton", true);
	    builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
	    builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
	    builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
	    builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
	    builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
	    builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
	    builder.AddComponentParameter(12, "AllowDrag", true);
	    builder.AddComponentParameter(13, "Scrollable", true);
	    builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
	    builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
	    builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
	    builder.AddAttribute(17, "HeaderContentTemplate", headerTemplate);
	    builder.AddAttribute(18, "BodyContentTemplate", bodyTemplate);
	    builder.AddAttribute(19, "FooterContentTemplate", footerTemplate);
	    builder.CloseComponent();
    }

    private void buildBody(RenderTreeBuilder builder)
    {
	    RenderFragment<EditContext> formContent = _ => buildFormContent;

	    builder.OpenElement(0, "div");
	    builder.AddAttribute(1, "data-bs-theme", "light");
	    builder.OpenComponent<EditForm>(2);
	    builder.AddComponentParameter(3, "id", formId);
	    builder.AddComponentParameter(4, "EditContext", editContext);
	    // The form's submit callback ignores its EditContext argument and saves and closes.
	    builder.AddComponentParameter(5, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
	    builder.AddAttribute(6, "ChildContent", formContent);
	    builder.CloseComponent();
	    builder.CloseElement();
    }

    private void buildFormContent(RenderTreeBuilder builder)
    {
	    RenderFragment tabs = buildTabs;

	    // The summary lists every message in the EditContext, including those added to
	    // messageStore.
	    builder.OpenComponent<DataAnnotationsValidator>(0);
	    builder.CloseComponent();
	    builder.OpenComponent<ValidationSummary>(1);
	    builder.CloseComponent();
	    builder.OpenComponent<DxTabs>(2);
	    builder.AddComponentParameter(3, "RenderMode", TabsRenderMode.OnDemand);
	    builder.AddComponentParameter(4, "TabsPosition", TabsPosition.Left);
	    builder.AddAttribute(5, "ChildContent", tabs);
	    builder.CloseComponent();
    }

    /// <summary>
    /// A null visibility leaves the DxTabPage default; only the Links and Berechtigungen tabs
    /// depend on the flags.
    /// </summary>
    private void buildTabs(RenderTreeBuilder builder)
    {
	    addTabPage(builder, 0, "Name", null,
		    tabContent<ProjectFolderEditPageComponent>(c => pageComponent = c, needRebuildOthers: true));
	    addTabPage(builder, 1, "Links", showExtraMenu,
		    tabContent<ProjectFolderEditExtraMenuComponent>(c => extraMenuComponent = c));
	    addTabPage(builder, 2, "Datei", null,
		    tabContent<ProjectFolderEditFileComponent>(c => fileComponent = c));
	    addTabPage(builder, 3, "Social Media", null,
		    tabContent<ProjectFolderEditOpenGraphComponent>(c => openGraphComponent = c));
	    addTabPage(builder, 4, "Attribute", null,
		    tabContent<ProjectFolderEditAttributesComponent>(c => attributesComponent = c, cssClass: "h-100"));
	    addTabPage(builder, 5, "Erweitert", null,
		    tabContent<ProjectFolderEditExtendedComponent>(c => extendedComponent = c));
	    addTabPage(builder, 6, "Berechtigungen", showPermissions,
		    tabContent<ProjectFolderEditPermissionsComponent>(c => permissionsComponent = c));
    }

    private static void addTabPage(RenderTreeBuilder builder, int sequence, string text, bool? visible, RenderFragment content)
    {
	    // Each tab gets its own region so the inner sequence numbers 0 to 3 can repeat across
	    // tabs.
	    builder.OpenRegion(sequence);
	    builder.OpenComponent<DxTabPage>(0);
	    builder.AddComponentParameter(1, "Text", text);
	    if (visible.HasValue)
	    {
		    builder.AddComponentParameter(2, "Visible", visible.Value);
	    }
	    builder.AddAttribute(3, "ChildContent", content);
	    builder.CloseComponent();
	    builder.CloseRegion();
    }

    /// <summary>
    /// Wraps the component in a div and passes it ProjectFolderId and the shared Model.
    /// </summary>
    private RenderFragment tabContent<TComponent>(Action<TComponent> capture, string? cssClass = null, bool needRebuildOthers = false)
	    where TComponent : IComponent
    {
	    return builder =>
	    {
		    builder.OpenElement(0, "div");
		    if (cssClass != null)
		    {
			    builder.AddAttribute(1, "class", cssClass);
		    }
		    builder.OpenComponent<TComponent>(2);
		    builder.AddComponentParameter(3, "ProjectFolderId", ProjectFolderId);
		    builder.AddComponentParameter(4, "Model", Model);
		    if (needRebuildOthers)
		    {
			    // Only the Name tab passes true here.
			    builder.AddComponentParameter(5, "NeedRebuildOthers", EventCallback.Factory.Create(this, OnNeedRebuildOthers));
		    }
		    // Casts the rendered instance to TComponent and hands it to the capture delegate,
		    // which stores it in the matching field.
		    builder.AddComponentReferenceCapture(6, value => capture((TComponent)value));
		    builder.CloseComponent();
		    builder.CloseElement();
	    };
    }

    private void buildFooter(RenderTreeBuilder builder)
    {
	    // Without a type or onclick, the button acts as a submit button for the form named by
	    // formId, which starts validation.
	    builder.OpenElement(0, "button");
	    builder.AddAttribute(1, "class", "btn btn-primary");
	    builder.AddAttribute(2, "form", formId);
	    builder.AddContent(3, "OK");
	    builder.CloseElement();
	    builder.AddMarkupContent(4, "\n        ");
	    builder.OpenElement(5, "button");
	    builder.AddAttribute(6, "class", "btn btn-secondary");
	    // Cancel leaves the form without validating and without saving.
	    builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
	    builder.AddContent(8, "Abbrechen");
	    builder.CloseElement();
    }
}
