/*
 * Shows a fixed-size popup that asks for a layout name and a folder scope, creates the layout on a
 * worker thread and closes the Blazored modal with the new layout's name and folder path. The
 * render tree is built by hand: a header, an EditForm body with a text box and a combo box bound
 * to Model, and a footer with Create and Cancel buttons. The isCreating flag swaps the form for a
 * loading indicator, disables both buttons and the close button, and blocks cancelling. The
 * didOkOrCancel flag stops the popup's Closed event and disposal from cancelling the modal again
 * after an explicit OK or cancel.
 */
using Blazored.Modal;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

using System.Linq.Expressions;
using System.Windows.Forms;

using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.Create;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Create;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Developer.CreateNewLayout;

public sealed class CreateNewLayoutComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// The combo box text comes from the enum description, with a German literal used when that
	/// call returns null.
	/// </summary>
	private static readonly CreateNewLayoutScopeOption[] scopeOptions =
	[
		new (StringHelper.GetEnumDescription(FolderScope.Project, true) ?? "Projekt", FolderScope.Project),
		new (StringHelper.GetEnumDescription(FolderScope.User, true) ?? "Benutzer", FolderScope.User),
	];

	/// <summary>
	/// Passed to the EditForm as its id.
	/// </summary>
	private const string formId = "CreateNewLayoutBlazorForm";

	/// <summary>
	/// Bound two-way to both inputs and used as the EditForm's model; it starts with an empty name
	/// and project scope.
	/// </summary>
	private CreateNewLayoutComponentModel Model { get; } = new ();

	/// <summary>
	/// May be null, in which case StartCreateAsync uses the host's current project.
	/// </summary>
	[Parameter]
	public WebProject? WebProject { get; set; }

	/// <summary>
	/// Supplied by Blazored.Modal and used to close the modal with a result or to cancel it.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	/// <summary>
	/// Set just before the modal is closed or cancelled, so that OnPopupClosed and DisposeAsync do
	/// not cancel a second time.
	/// </summary>
	private bool didOkOrCancel = false;
	/// <summary>
	/// Set when creation starts and reset only on failure, so after success it stays true while the
	/// modal closes.
	/// </summary>
	private bool isCreating = false;

	/// <summary>
	/// A whitespace-only name such as "   " gives false, and the isCreating check stops a second
	/// submission while the first is still running.
	/// </summary>
	private bool CanCreate
	{
		get
		{
			return !isCreating && !string.IsNullOrWhiteSpace(Model.Name);
		}
	}

	/// <summary>
	/// Sequence numbers are fixed literals that Blazor uses to diff renders, so an edit must keep
	/// each number unique and unchanged.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		// Hidden during creation so the popup cannot be dismissed in mid-operation.
		builder.AddComponentParameter(5, "ShowCloseButton", !isCreating);
		builder.AddComponentParameter(6, "MinWidth", "520px");
		builder.AddComponentParameter(7, "MinHeight", "260px");
		builder.AddComponentParameter(8, "MaxWidth", "560px");
		builder.AddComponentParameter(9, "MaxHeight", "260px");
		builder.AddComponentParameter(10, "Width", "520px");
		builder.AddComponentParameter(11, "Height", "260px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body p-4");
		// Closing the popup by any other path ends up in OnPopupClosed, which cancels the modal if
		// nothing else has.
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => headerBuilder =>
		{
			headerBuilder.AddMarkupContent(18, "\r\n\t\tNeues Layout\r\n\t");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => bodyBuilder =>
		{
			bodyBuilder.OpenComponent<EditForm>(20);
			bodyBuilder.AddComponentParameter(21, "id", formId);
			bodyBuilder.AddComponentParameter(22, "Model", Model);
			// Submitting the form, for example with Enter in the text box, runs the same
			// StartCreateAsync as the Create button, whose own CanCreate check guards this path.
			bodyBuilder.AddComponentParameter(23, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, StartCreateAsync));
			bodyBuilder.AddAttribute(24, "ChildContent", (RenderFragment<EditContext>)(createLayoutFormContext => formBuilder =>
			{
				// The early return replaces both inputs with the loading text while creation runs.
				if (isCreating)
				{
					formBuilder.OpenComponent<Loading>(25);
					formBuilder.AddComponentParameter(26, "AlternativeText", "Layout wird kopiert…");
					formBuilder.CloseComponent();
					return;
				}

				formBuilder.OpenElement(27, "div");
				formBuilder.AddAttribute(28, "class", "zp-form-control pb-3");
				formBuilder.OpenComponent<DxTextBox>(29);
				// OnInput writes Model.Name on every keystroke, so the Create button's disabled
				// state follows the text as it is typed.
				formBuilder.AddComponentParameter(30, "BindValueMode", BindValueMode.OnInput);
				formBuilder.AddComponentParameter(31, "Text", Model.Name);
				formBuilder.AddComponentParameter(32, "TextChanged", EventCallback.Factory.Create<string>(this, value => { Model.Name = value; }));
				formBuilder.AddComponentParameter(33, "TextExpression", (Expression<Func<string>>)(() => Model.Name));
				formBuilder.CloseComponent();
				formBuilder.AddMarkupContent(34, "\r\n\t\t\t\t\t");
				formBuilder.AddMarkupContent(35, "<label>Name</label>");
				formBuilder.CloseElement();

				formBuilder.OpenElement(36, "div");
				formBuilder.AddAttribute(37, "class", "zp-form-control");
				formBuilder.OpenComponent<DxComboBox<CreateNewLayoutScopeOption, FolderScope>>(38);
				formBuilder.AddComponentParameter(39, "Data", (IEnumerable<CreateNewLayoutScopeOption>)scopeOptions);
				formBuilder.AddComponentParameter(40, "TextFieldName", nameof(CreateNewLayoutScopeOption.Name));
				formBuilder.AddComponentParameter(41, "ValueFieldName", nameof(CreateNewLayoutScopeOption.Value));
				// Restricts the choice to the two scope options.
				formBuilder.AddComponentParameter(42, "AllowUserInput", false);
				formBuilder.AddComponentParameter(43, "CssClass", "w-100");
				formBuilder.AddComponentParameter(44, "Value", Model.Scope);
				formBuilder.AddComponentParameter(45, "ValueChanged", EventCallback.Factory.Create<FolderScope>(this, value => { Model.Scope = value; }));
				formBuilder.AddComponentParameter(46, "ValueExpression", (Expression<Func<FolderScope>>)(() => Model.Scope));
				formBuilder.CloseComponent();
				formBuilder.AddMarkupContent(47, "\r\n\t\t\t\t\t");
				formBuilder.AddMarkupContent(48, "<label>Speichern in</label>");
				formBuilder.CloseElement();
			}));
			bodyBuilder.CloseComponent();
		}));

		builder.AddAttribute(49, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footerBuilder =>
		{
			footerBuilder.OpenElement(50, "button");
			footerBuilder.AddAttribute(51, "type", "button");
			footerBuilder.AddAttribute(52, "class", "btn btn-primary");
			footerBuilder.AddAttribute(53, "disabled", !CanCreate);
			footerBuilder.AddAttribute(54, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, StartCreateAsync));
			footerBuilder.AddContent(55, "Erstellen");
			footerBuilder.CloseElement();
			footerBuilder.AddMarkupContent(56, "\r\n\t\t");
			footerBuilder.OpenElement(57, "button");
			footerBuilder.AddAttribute(58, "type", "button");
			footerBuilder.AddAttribute(59, "class", "btn btn-secondary");
			footerBuilder.AddAttribute(60, "disabled", isCreating);
			footerBuilder.AddAttribute(61, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HidePopupCancel));
			footerBuilder.AddContent(62, "Abbrechen");
			footerBuilder.CloseElement();
		}));

		builder.CloseComponent();
	}

	/// <summary>
	/// The loading state is rendered before any awaited work starts. After the layout is created,
	/// the message box offers OK to open the layout folder and Cancel to close. Whatever the
	/// answer, a rebuild is forced and the modal is closed with the result. On any exception the
	/// form comes back with the entered values kept.
	/// </summary>
	private async Task StartCreateAsync()
	{
		if (!CanCreate)
		{
			return;
		}

		isCreating = true;
		await InvokeAsync(StateHasChanged);

		try
		{
			// The null-forgiving operator assumes the host has a project loaded whenever no
			// parameter was passed.
			var webProject = WebProject ?? MainHost.Instance.Project!;
			// The trimmed name is used for both creation and the message, so "  Neu " becomes
			// "Neu".
			var name = Model.Name.Trim();

			var result = await createAsync(webProject, name, Model.Scope);

			var answer = await MessageBoxComponentHelper.ShowMessageBox(Modal,
				Swal,
				new MessageBoxComponentInformation
				{
					Text = $"Das neue Layout \"{name}\" wurde erfolgreich erstellt.",
					Caption = RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = MessageBoxButtons.OKCancel,
					Icon = MessageBoxIcon.Information
				}
					.SetButtonText(DialogResult.OK, "Layout-Ordner anzeigen")
					.SetButtonText(DialogResult.Cancel, Resources.SR_Close));

			// Runs after the message box has been answered, on either button.
			ForceRebuildAfterLayoutChangeController.DoIt(webProject);

			if (answer.Result == DialogResult.OK)
			{
				MainHost.Instance.ShellExecute(result.LayoutFolderPath.FullName);
			}

			// Set before CloseAsync so that the Closed event and disposal triggered by closing do
			// not also cancel.
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(new CreateNewLayoutComponentResult
			{
				LayoutName = result.LayoutName,
				LayoutFolderPath = result.LayoutFolderPath.FullName
			}));
		}
		catch (Exception ex)
		{
			// Resetting the flag restores the form and buttons so the user can retry or cancel.
			isCreating = false;
			MainHost.Instance.NotifyAboutException(ex);
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Runs the blocking layout creation through Task.Run. ApplyCulture is called inside the
	/// delegate so it applies to the thread doing the work. Exceptions from CreateLayout surface at
	/// the await, and a null result becomes an InvalidOperationException; StartCreateAsync reports
	/// both.
	/// </summary>
	private static async Task<LayoutCreationResult> createAsync(WebProject webProject, string name, FolderScope scope)
	{
		LayoutCreationResult? result = null;
		await Task.Run(() =>
		{
			MainHost.Instance.ApplyCulture();

			result = LayoutCreationController.CreateLayout(new LayoutCreationInformation
			{
				Cancelable = null,
				GlobalFolderEnvironment = MainHost.Instance,
				LayoutName = name,
				Project = webProject,
				Scope = scope
			});
		});

		return result ?? throw new InvalidOperationException("Das Layout konnte nicht erstellt werden.");
	}

	/// <summary>
	/// Ignored while creating; otherwise it marks the dialog as finished and cancels the modal,
	/// which makes the helper return null.
	/// </summary>
	private async Task HidePopupCancel()
	{
		if (isCreating)
		{
			return;
		}

		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Only acts when neither OK nor cancel has run and no creation is in progress.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel && !isCreating)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Uses the same guard as OnPopupClosed, so disposal cancels the modal only when it is still
	/// open and idle.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel && !isCreating)
		{
			await HidePopupCancel();
		}
	}
}
