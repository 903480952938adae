/*
 * A Blazor modal dialog that edits one page permission in place. It shows the page name, an
 * "entail" checkbox, a user-group combo box and a multi-select list of permission flags. Each
 * OnParametersSetAsync rebuilds the combo and list data from the permission's page and the
 * project's user manager, and turns the permission's boolean flags into selected list entries.
 * OnInitializedAsync attaches an EditContext with a custom check that requires a user group. OK
 * writes the selection back into the flags and closes with an Ok result; Cancel, the popup's
 * Closed event and disposal all lead to one cancel, guarded by didOkOrCancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.Main.Permissions.Editing;

public sealed class PermissionEditComponent
	: RalvenorComponentBase
	, IAsyncDisposable
{
	// Switches to set whether the user group and the entailing option can be changed.
	private bool canChangeUserGroup;
	private bool canChangeEntail;

	// Form validation.
	private EditContext? editContext;
	private ValidationMessageStore? messageStore;

	// Other internal fields.
	private bool didOkOrCancel;
	/// <summary>
	/// Option list for the permission list box; it is cleared and refilled on each parameter set,
	/// so the instance itself never changes.
	/// </summary>
	private readonly List<PermissionDataModel> dataPermissions = new();
	/// <summary>
	/// Combo box items: the user groups that do not yet have a permission on this page, plus the
	/// group of the permission being edited.
	/// </summary>
	private List<UserGroupDataModel> dataUserGroups = new();
	/// <summary>
	/// Names of the groups that already hold another permission on the page; these are excluded
	/// from dataUserGroups.
	/// </summary>
	private string[]? ignoreNames;
	/// <summary>
	/// Entries currently selected in the list box; each Value is a flag property name that
	/// HidePopupOK maps back onto Model.
	/// </summary>
	private List<PermissionDataModel> selectedPermissions = new();
	private readonly PermissionEditComponentResult results = new();

	// The page and its permissions.
	private WebPage? page;
	private List<WebPagePermission>? permissions;

	// ----------------------------------
	// WINDOW CONTROLLING
	// ----------------------------------

	/// <summary>
	/// Information on the current dialog.
	/// </summary>
	[Parameter]
	public PermissionEditComponentInformation? Information { get; set; }

	/// <summary>
	/// Gets an instance of the modal dialog.
	/// </summary>
	[CascadingParameter] BlazoredModalInstance? BlazoredModal { get; set; }

	// The ID of the form for use in submit buttons outside it.
	private const string formId = "PermissionEditForm";

	// The permission object modified.
	[SupplyParameterFromForm]
	private WebPagePermission? Model { get => Information?.Permission;
		// Setting requires Information to be non-null, because the value is stored on
		// Information.Permission.
		set => Information!.Permission = value!; }

	/// <summary>
	/// Gets or sets the name of the current page of the permission.
	/// </summary>
	string pageName
	{
		get
		{
			var name = Information?.Page.Name;
			// Returns a placeholder when Information, or the page name, is null or empty, so the
			// read-only text box never shows blank.
			return string.IsNullOrEmpty( name ) ? "(Seite nicht gefunden)" : name;
		}
		set 
		{
			// The text box is read-only, so this setter is reached only through its TextChanged
			// binding, and it does nothing without Information.
			if( Information == null ) return;
			Information.Page.Name = value!; 
		}
	}

	/// <summary>
	/// Gets or sets all currently selected permission values.
	/// </summary>
	IEnumerable<PermissionDataModel> selectedPermissionsEnumerable { get => selectedPermissions;
		// The list box hands back any IEnumerable; copying it with ToList gives HidePopupOK a List
		// to run ForEach over.
		set => selectedPermissions = value.ToList(); }

	/// <summary>
	/// Updates the UI depending on the current state of internal flags and variables.
	/// </summary>
	void updateUi()
	{
		// Allow changing the user group only for empty permissions.
		canChangeUserGroup = Information?.Permission.IsEmpty ?? true;

		// Allow changing the entailment property?.
		canChangeEntail = !( Information?.ForceEntailOnNew ?? false );
	}

	/// <summary>
	/// Fill all fields with their initial values.
	/// </summary>
	private void initiallyFill()
	{
		// The page is taken from the permission object, while pageName reads Information.Page;
		// both are expected to describe the same page.
		page = Information?.Permission.Page;
		// Null when the page or its permission collection is null; ignoreNames then falls back to
		// an empty array.
		permissions = page?.Permissions?.ToList();

		// We ignore any user groups that already have permissions for the current page.
		ignoreNames = permissions?.Where( helpPermission => Information?.Permission.UserGroupName.EqualsNoCase(
			helpPermission.UserGroupName ) is not true ).Select( helpPermission =>
			helpPermission.UserGroupName ).Where( t => t != null ).Select( t => t! ).ToArray() ?? Array.Empty<string>();
		// Starts from every user group in the project and removes those named in ignoreNames.
		var ugAll = MainHost.Instance.Project.UserManager.GetAllUserGroups();
		// Names are compared case-insensitively. For example, if the page has permissions for
		// "Admins" and "Editors" and the "Editors" one is being edited, ignoreNames is ["Admins"],
		// and every group except Admins is offered.
		var ugClusteringFiltered = ugAll.Where( ug => ( ignoreNames == null || !ignoreNames.Any(
			n => n.EqualsNoCase( ug.Name ) ) ) ).ToArray();

		// A group without a name is shown by its ID as text. Value is the ID that the combo box
		// writes into Model.UserGroupID.
		dataUserGroups = ugClusteringFiltered.Select( ug => new UserGroupDataModel{
			Name = ug.Name ?? ug.ID.ToString(),
			Value = ug.ID
		}).ToList(); // All users groups except those we already know about.
		// Clearing is needed because this runs on every parameter set; without it the five entries
		// would be added again each time.
		dataPermissions.Clear();
		// Each Value is the nameof of a Model flag. The switch in HidePopupOK matches these same
		// strings, so the two must be changed together.
		dataPermissions.AddRange( [
			new(){
				Name = Properties.Resources.Str_UIPages_CanEditPages, 
				Value = nameof( Model.CanEditPage )
			},
			new(){
				Name = Properties.Resources.Str_UIPages_CanEditContent,
				Value = nameof( Model.CanEditPageItems )
			},
			new(){
				Name = Properties.Resources.Str_UIPages_CanRead,
				Value = nameof( Model.CanRead )
			},
			new(){
				Name = Properties.Resources.Str_UIPages_IsAudience,
				Value = nameof( Model.IsAudience )
			},
			new(){
				Name = Properties.Resources.Str_UIPages_CanAddSubPages,
				Value = nameof( Model.CanAddSubPages )
			}
		] ); // Available permissions.
		// A local list that shadows the field; it is built from the current flags and only
		// assigned to the field at the end.
		var selectedPermissions = new List<PermissionDataModel>();
		// Each true flag adds one entry. For example, with CanRead and IsAudience true, two
		// entries are preselected.
		if( Model.CanEditPage ) selectedPermissions.Add( new PermissionDataModel{
			Name =  Properties.Resources.Str_UIPages_CanEditPages,
			Value = nameof( Model.CanEditPage ) } );
		if( Model.CanEditPageItems ) selectedPermissions.Add( new PermissionDataModel {
			Name =  Properties.Resources.Str_UIPages_CanEditContent,
			Value = nameof( Model.CanEditPageItems ) } );
		if( Model.CanRead ) selectedPermissions.Add( new PermissionDataModel {
			Name =  Properties.Resources.Str_UIPages_CanRead,
			Value = nameof( Model.CanRead ) } );
		if( Model.IsAudience ) selectedPermissions.Add( new PermissionDataModel { 
			Name = Properties.Resources.Str_UIPages_IsAudience,
			Value = nameof( Model.IsAudience ) } );
		if( Model.CanAddSubPages ) selectedPermissions.Add( new PermissionDataModel { 
			Name = Properties.Resources.Str_UIPages_CanAddSubPages,
			Value = nameof( Model.CanAddSubPages ) } );
		this.selectedPermissions = selectedPermissions;

		// When new permissions are to be added, we may enforce entailing of new permissions.
		if( Information?.ForceEntailOnNew ?? false )
		{
			// Information cannot be null here because of the ?? false guard. updateUi also
			// disables the checkbox in this case, so the forced value stays.
			Information.Permission.Entail = true; // Force entailing.
		}
	}

	/// <inheritdoc />
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		// initiallyFill must run before updateUi. Because it runs again on every parameter set,
		// the list selection is reset to the Model flags, which change only on OK.
		initiallyFill();
		updateUi();
	}

	/// <inheritdoc />
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		// Blazor runs OnInitializedAsync before the first OnParametersSetAsync, so the context is
		// bound to the permission instance present at that point. Model! assumes Information is
		// already set.
		editContext = new EditContext( Model! );
		// Adds the user-group check to the form's validation, alongside the
		// DataAnnotationsValidator rendered inside the form.
		editContext.OnValidationRequested += HandleValidationRequested;

		messageStore = new ValidationMessageStore( editContext );
	}

	/// <summary>
	/// Handle validation.
	/// </summary>
	/// <param name="sender">A sender.</param>
	/// <param name="args">Other arguments.</param>
	private void HandleValidationRequested( object? sender, ValidationRequestedEventArgs args )
	{
		try
		{
			// Old messages are cleared first, so a group picked after a failed attempt no longer
			// blocks submission.
			messageStore?.Clear();

			// An ID of zero or less means no group was chosen in the combo box.
			if( Model!.UserGroupID <= 0  )
			{
				messageStore?.Add( () => Model.UserGroupID, "Bitte wählen Sie eine Benutzergruppe aus." );
			}
		}
		catch( Exception eAny )
		{
			MainHost.Instance.NotifyAboutException( eAny );
			// An exception is reported and also added as a message on UserGroupID, so the form
			// stays invalid and the user sees the error.
			messageStore?.Add( () => Model!.UserGroupID, eAny.Message );
		}
	}

	/// <summary>
	/// Hide the dialog with a positive result. (The OK button.)
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			// All five flags are reset first, so any entry that is not selected ends up false. For
			// example, if CanEditPage and CanRead were set and only CanRead is still selected,
			// CanEditPage becomes false.
			Model!.CanEditPage = false;
			Model.CanEditPageItems = false;
			Model.CanRead = false;
			Model.IsAudience = false;
			Model.CanAddSubPages = false;
			selectedPermissions.ForEach( sp => {
				switch( sp.Value )
				{
				case nameof( Model.CanEditPage ):
					Model.CanEditPage = true;
					break;
				case nameof( Model.CanEditPageItems ):
					Model.CanEditPageItems = true;
					break;
				case nameof( Model.CanRead ):
					Model.CanRead = true;
					break;
				case nameof( Model.IsAudience ):
					Model.IsAudience = true;
					break;
				case nameof( Model.CanAddSubPages ):
					Model.CanAddSubPages = true;
					break;
				default:
					// Reached only for a Value that is not one of the five flag names built in
					// initiallyFill.
					throw new InvalidOperationException( $"Unbekannter Berechtigungs-Wert '{sp.Value}'." );
				}
			} );
		}
		catch( Exception e)
		{
			MainHost.Instance.NotifyAboutException( e );
			messageStore?.Add( () => Model!.UserGroupID, e.Message );
			// Returning here skips the close, so the dialog stays open with the error message
			// shown.
			return;
		}

		didOkOrCancel = true; // Prevents a later cancel when the dialog closes.
		// The flags were changed on Model, which is Information.Permission, so the caller sees the
		// edits on its own permission object.
		await BlazoredModal!.CloseAsync( ModalResult.Ok( results ) );
	}

	/// <summary>
	/// Hide the dialog with a negative result. (The Cancel button. ) 
	/// </summary>
	private async Task HidePopupCancel()
	{
		// Set before cancelling, so that OnPopupClosed and DisposeAsync, which may follow, do not
		// cancel a second time.
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handle the closed event of the popup.
	/// </summary>
	private async Task OnPopupClosed()
	{
		// Covers a close that did not go through either button, such as the header close button,
		// and turns it into a cancel.
		if( !didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}
	
	/// <summary>
	/// Handle window disposal requests.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		// If the component is disposed while the dialog is still open, the modal is cancelled
		// rather than left without a result.
		if( !didOkOrCancel )
		{
			await HidePopupCancel();
		}
	}

	#region RENDERING

	/// <inheritdoc />
	protected override void BuildRenderTree( Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		// Defines the edit-height class, which fixes the permission list box at 160px.
		__builder.AddMarkupContent(0, "<style>\r\n\t.edit-height {\r\n\t\theight: 160px;\r\n\t}\r\n</style>\r\n\r\n");
		__builder.OpenComponent<RalvenorDxPopup>(1);
		__builder.AddComponentParameter(2, "AllowResize", true);
		__builder.AddComponentParameter(3, "Visible", true);
		__builder.AddComponentParameter(4, "ShowHeader", true);
		__builder.AddComponentParameter(5, "ShowFooter", true);
		__builder.AddComponentParameter(6, "ShowCloseButton", true);
		__builder.AddComponentParameter(7, "MinWidth", "var(--zp-popup-min-width)");
		__builder.AddComponentParameter(8, "MinHeight", "var(--zp-popup-min-height)");
		__builder.AddComponentParameter(9, "MaxWidth", "var(--zp-popup-max-width)");
		__builder.AddComponentParameter(10, "MaxHeight", "var(--zp-popup-max-height)");
		__builder.AddComponentParameter(11, "Width", "var(--zp-popup-min-width)");
		__builder.AddComponentParameter(12, "Height", "var(--zp-popup-min-height)");
		__builder.AddComponentParameter(13, "AllowDrag", true);
		__builder.AddComponentParameter(14, "Scrollable", true);
		// With outside clicks ignored, the dialog can only be closed by the buttons, the close
		// button or disposal.
		__builder.AddComponentParameter(15, "CloseOnOutsideClick", false);
		__builder.AddComponentParameter(16, "HeaderCssClass", "zp-popup-header");
		__builder.AddComponentParameter(17, "BodyCssClass", "zp-popup-body");
		__builder.AddComponentParameter(18, "FooterCssClass", "zp-popup-footer");
		// Every popup close goes to OnPopupClosed, which cancels only if neither button has
		// already finished.
		__builder.AddComponentParameter(19, "Closed", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed));
		__builder.AddAttribute(20, "HeaderContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.AddMarkupContent(21, "\r\n\t\tBerechtigung\r\n\t");
		}));
		__builder.AddAttribute(22, "BodyContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)(context => __builder2 =>
		{
			__builder2.OpenElement(23, "div");
			__builder2.AddAttribute(24, "class", "h-100 p-4");
			__builder2.OpenComponent<EditForm>(25);
			__builder2.AddComponentParameter(26, "id", formId);
			// The form runs on the EditContext built in OnInitializedAsync, so
			// HandleValidationRequested takes part in its validation.
			__builder2.AddComponentParameter(27, "EditContext", editContext);
			// A valid submit inside the form leads to the same path as the OK button.
			__builder2.AddComponentParameter(28, "OnValidSubmit", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, async (e) => {
				await HidePopupOK();
			}));
			__builder2.AddAttribute(29, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<EditContext>)(another_name => __builder3 =>
			{
				__builder3.OpenComponent<DataAnnotationsValidator>(30);
				__builder3.CloseComponent();
				__builder3.AddMarkupContent(31, "\r\n\t\t\t    ");
				__builder3.OpenComponent<ValidationSummary>(32);
				__builder3.CloseComponent();
				__builder3.AddMarkupContent(33, "\r\n\r\n\t\t\t    ");
				__builder3.OpenElement(34, "div");
				__builder3.AddAttribute(35, "class", "row pb-2");
				__builder3.OpenElement(36, "div");
				__builder3.AddAttribute(37, "class", "col-12");
				__builder3.OpenComponent<DxTextBox>(38);
				__builder3.AddComponentParameter(39, "NullText", "Seite");
				// Display only; the binding below goes through pageName and its placeholder.
				__builder3.AddComponentParameter(40, "ReadOnly", true);
				__builder3.AddComponentParameter(41, "CssClass", "w-100");
				__builder3.AddComponentParameter(42, "Text", pageName);
				__builder3.AddComponentParameter(43, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateInferred(this, __value => pageName = __value, pageName));
				__builder3.AddComponentParameter(44, "TextExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => pageName));
				__builder3.CloseComponent();
				__builder3.CloseElement();
				__builder3.CloseElement();
				__builder3.AddMarkupContent(45, "\r\n\r\n\t\t\t    ");
				__builder3.OpenElement(46, "div");
				__builder3.AddAttribute(47, "class", "row pb-2");
				__builder3.OpenElement(48, "div");
				__builder3.AddAttribute(49, "class", "col-12");
				// Disabled when entailing is forced. The value is written straight into
				// Model.Entail, unlike the flags, which wait for OK.
				__Blazor.NorvoFen.Main.Permissions.Editing.PermissionEditComponent.TypeInference.CreateDxCheckBox_0<bool>(__builder3, 50, 51, !canChangeEntail, 52, Model!.Entail, 53, Microsoft.AspNetCore.Components.EventCallback.Factory.CreateInferred(this, __value => Model!.Entail = __value, Model!.Entail), 54, (System.Linq.Expressions.Expression<Func<bool>>)(() => Model!.Entail), 55, (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
					__builder4.AddContent(56, "Inklusive aller untergeordneten Seiten");
				}));
				__builder3.CloseElement();
				__builder3.CloseElement();
				__builder3.AddMarkupContent(57, "\r\n\r\n\t\t\t    ");
				__builder3.OpenElement(58, "div");
				__builder3.AddAttribute(59, "class", "row pb-2");
				__builder3.AddMarkupContent(60, "<div class=\"col-12\"><label>Benutzergruppe</label></div>\r\n\t\t\t\t    ");
				__builder3.OpenElement(61, "div");
				__builder3.AddAttribute(62, "class", "col-12");
				// Disabled once the permission is no longer empty. The selected group ID is
				// written directly into Model.UserGroupID, which is the field the validation
				// checks.
				__Blazor.NorvoFen.Main.Permissions.Editing.PermissionEditComponent.TypeInference.CreateDxComboBox_1<UserGroupDataModel, int>(__builder3, 63, 64, dataUserGroups, 65, "Name", 66, "Value", 67, !canChangeUserGroup, 68, "Benutzergruppe", 69, "w-100", 70, Model!.UserGroupID, 71, Microsoft.AspNetCore.Components.EventCallback.Factory.CreateInferred(this, __value => Model!.UserGroupID = __value, Model!.UserGroupID), 72, (System.Linq.Expressions.Expression<Func<int>>)(() => Model!.UserGroupID));
				__builder3.CloseElement();
				__builder3.CloseElement();
				__builder3.AddMarkupContent(73, "\r\n\r\n\t\t\t    ");
				__builder3.OpenElement(74, "div");
				__builder3.AddAttribute(75, "class", "row pb-2");
				__builder3.AddMarkupContent(76, "<div class=\"col-12\"><label>Berechtigungen</label></div>\r\n\t\t\t\t    ");
				__builder3.OpenElement(77, "div");
				__builder3.AddAttribute(78, "class", "col-12");
				// Multiple selection is bound through selectedPermissionsEnumerable. The chosen
				// entries reach the Model flags only when HidePopupOK runs.
				__Blazor.NorvoFen.Main.Permissions.Editing.PermissionEditComponent.TypeInference.CreateDxListBox_2<PermissionDataModel, PermissionDataModel>(__builder3, 79, 80, dataPermissions, 81, "Name", 82, "Value", 83, "edit-height", 84, DevExpress.Blazor.ListBoxSelectionMode.Multiple, 85, true, 86, selectedPermissionsEnumerable, 87, Microsoft.AspNetCore.Components.EventCallback.Factory.CreateInferred(this, __value => selectedPermissionsEnumerable = __value, selectedPermissionsEnumerable), 88, (System.Linq.Expressions.Expression<Func<IEnumerable<PermissionDataModel>>>)(() => selectedPermissionsEnumerable), 89, (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.ListBoxEmptyDataAreaTemplateContext>)((emptyContext) => (__builder4) => {
					__builder4.OpenElement(90, "span");
					// Shown in place of entries when the list box has no data.
					__builder4.AddContent(91, DxListBoxHelper.GetEmptyDataAreaMessage(emptyContext));
					__builder4.CloseElement();
				}));
				__builder3.CloseElement();
				__builder3.CloseElement();
			}));
			__builder2.CloseComponent();
			__builder2.CloseElement();
		}));
		__builder.AddAttribute(92, "FooterContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
			__builder2.OpenElement(93, "button");
			__builder2.AddAttribute(94, "type", "button");
			__builder2.AddAttribute(95, "class", "btn btn-primary");
			__builder2.AddAttribute(96, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => {
				// The button sits in the footer, outside the form element, so validation and
				// submission are triggered with editContext and HidePopupOK.
				await ValidateAndSubmitEditFormAsync(editContext!, HidePopupOK);
			}));
			__builder2.AddContent(97, "OK");
			__builder2.CloseElement();
			__builder2.AddMarkupContent(98, "\r\n\t\t");
			__builder2.OpenElement(99, "button");
			__builder2.AddAttribute(100, "class", "btn btn-secondary");
			__builder2.AddAttribute(101, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => {
				// Cancel sets didOkOrCancel before the modal closes.
				await HidePopupCancel();
			}));
			__builder2.AddContent(102, "Abbrechen");
			__builder2.CloseElement();
		}));
		__builder.CloseComponent();
	}

	#endregion // RENDERING

	/// <summary>
	/// Gets the main form context
	/// </summary>
	[Inject]
	MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Simple data model for dropdown.
	/// </summary>
	private sealed class UserGroupDataModel
	{
		/// <summary>
		/// Text shown in the combo box: the group name, or its ID when it has none.
		/// </summary>
		public string Name { get; init; } = null!;
		/// <summary>
		/// The user group ID that is bound to Model.UserGroupID.
		/// </summary>
		public int Value { get; init; }
	}

	/// <summary>
	/// Simple data model for multi-line selection.
	/// </summary>
	private sealed class PermissionDataModel
	{
		/// <summary>
		/// Localized label shown in the list box.
		/// </summary>
		public string Name { get; init; } = null!;
		/// <summary>
		/// A flag property name from nameof, which HidePopupOK matches to set the flag.
		/// </summary>
		public string Value { get; init; } = null!;
	}
}
