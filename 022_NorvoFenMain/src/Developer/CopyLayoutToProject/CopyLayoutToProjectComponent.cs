/*
 * Shows a modal popup in which the user names a copy of the project's current layout and then
 * makes the copy. OnParametersSet fills the name once from the current layout's folder name.
 * Pressing Enter in the form or clicking the copy button runs StartCopyAsync. That method asks for
 * confirmation, does the copy on a pool thread and points the project settings at the new layout.
 * It then closes the modal with the new folder name. isCopying and didOkOrCancel are shared by the
 * button, close and dispose paths, so a modal is closed or cancelled only once and never while a
 * copy is running. ShowCopyLayoutToProjectComponent opens the component and turns the modal result
 * into a result object, or into null on cancel.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.Create;
using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Blazored.Modal;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBase.Configuration;
using ProjectLayout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

namespace NorvoFen.Main.Developer.CopyLayoutToProject;

public sealed class CopyLayoutToProjectComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Set once the modal has been closed with a result or cancelled, so the close and dispose
	/// handlers do not cancel it again.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// True from confirmation until the copy either closes the modal or fails; it swaps the form
	/// for a loading indicator and blocks cancel and a second start.
	/// </summary>
	private bool isCopying;

	private CopyLayoutToProjectComponentModel Model { get; } = new CopyLayoutToProjectComponentModel();

	/// <summary>
	/// Optional; when null, every use falls back to the host's current project.
	/// </summary>
	[Parameter]
	public WebProject WebProject { get; set; }

	/// <summary>
	/// Makes the default name be filled only on the first parameter set, so later parameter updates
	/// do not overwrite what the user typed.
	/// </summary>
	private bool _initiallyFilled;
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	private const string formId = "CopyLayoutToProjectBlazorForm";

	protected override void OnParametersSet()
	{
		base.OnParametersSet();
		if (!_initiallyFilled)
		{
			_initiallyFilled = true;
			WebProject webProject = WebProject ?? MainHost.Instance.Project;
			// The default name is the current layout's folder name plus a fixed suffix; with no
			// layout it is just the suffix.
			Model.NewName = webProject.GetLayout(false)?.FolderNameIntelligent + " (angepasst)";
		}
	}

	private async Task StartCopyAsync()
	{
		// Guards against a second start while a copy runs, since both form submit and the button
		// call this method.
		if (isCopying)
		{
			return;
		}
		// The No button is the default, so the copy starts only when the user clicks the yes
		// button.
		MessageBoxComponentResult mbr = await Modal.ShowMessageBox(Swal, new MessageBoxComponentInformation
		{
			Text = "Wenn Sie das Layout in Ihr Projekt kopieren, erhalten Sie für diese Kopie zukünftig keine Layout-Updates mehr." + Environment.NewLine + Environment.NewLine + "Möchten Sie wirklich fortsetzen?",
			Caption = RuntimeBaseConfiguration.ApplicationTitle,
			Buttons = MessageBoxButtons.YesNo,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2
		}.SetButtonText(DialogResult.Yes, "Layout kopieren").SetButtonText(DialogResult.No, Resources.SR_Cancel));
		if (mbr.Result == DialogResult.Yes)
		{
			isCopying = true;
			// Re-renders before the long copy so the loading indicator and disabled buttons show
			// up while it runs.
			await InvokeAsync(StateHasChanged);
			try
			{
				WebProject webProject = WebProject ?? MainHost.Instance.Project;
				ProjectLayout layout = webProject.GetLayout(false);
				LayoutVariant variant = webProject.GetVariant(true);
				string newName = Model.NewName.Trim();
				ProjectLayout copiedLayout = await copyAsync(webProject, layout, variant, newName);
				// A null copy result stores a null folder name in the settings, and it is saved
				// before the rebuild so the rebuild sees the new layout.
				webProject.SettingsLayout.LayoutFolderName = copiedLayout?.FolderNameIntelligent;
				webProject.SettingsLayout.Store();
				ForceRebuildAfterLayoutChangeController.DoIt(webProject);
				// Set before closing, so the Closed and dispose handlers that follow do not also
				// cancel the modal.
				didOkOrCancel = true;
				await BlazoredModal.CloseAsync(ModalResult.Ok(new CopyLayoutToProjectComponentResult
				{
					CopiedLayoutFolderName = copiedLayout?.FolderNameIntelligent
				}));
			}
			catch (Exception ex)
			{
				// On failure the modal stays open with the form shown again, so the user can
				// change the name and retry.
				isCopying = false;
				MainHost.Instance.NotifyAboutException(ex);
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// The two pausers are using declarations, so they stay active until the method returns,
	/// covering both the copy and the Scope assignment.
	/// </summary>
	private static async Task<ProjectLayout> copyAsync(WebProject webProject, ProjectLayout layout, LayoutVariant variant, string newName)
	{
		using UICommandRoutingIdlePauser _ = new UICommandRoutingIdlePauser();
		using DeveloperModePauser _2 = new DeveloperModePauser();
		ProjectLayout newLayout = null;
		await Task.Run(delegate
		{
			// Called inside the delegate so it runs on the pool thread that performs Copy, not on
			// the calling thread.
			MainHost.Instance.ApplyCulture();
			newLayout = LayoutToLocalProjectCopyController.Copy(webProject, layout, variant, newName, null);
		});
		if (newLayout != null)
		{
			// The copy is marked as belonging to the local project after it is made.
			newLayout.Scope = FolderScope.LocalProject;
		}
		return newLayout;
	}

	private async Task HidePopupCancel()
	{
		// Ignored while copying, because the copy path closes the modal itself when it finishes.
		if (!isCopying)
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
		}
	}

	private async Task OnPopupClosed()
	{
		// Handles the popup being closed by its own close button: this turns into a modal cancel
		// unless a result was already given.
		if (!didOkOrCancel && !isCopying)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		// Disposal without a prior OK or cancel also cancels the modal, so the caller's awaited
		// result still completes.
		if (!didOkOrCancel && !isCopying)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// The sequence numbers are fixed and unique across the header, body, form and footer
	/// fragments, which lets the renderer match elements between renders.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		RenderFragment<IPopupElementInfo> headerTemplate = _ => header =>
		{
			header.AddMarkupContent(18, "\r\n\t\tLayout in Projekt kopieren\r\n\t");
		};

		// Passed to the text box as TextExpression so it can find the bound field in the form's
		// EditContext.
		Expression<Func<string>> newNameExpression = () => Model.NewName;

		RenderFragment<EditContext> formContent = _ => form =>
		{
			// While copying, the form shows only the loading indicator, so the name can no longer
			// be edited.
			if (isCopying)
			{
				form.OpenComponent<Loading>(25);
				form.AddComponentParameter(26, "AlternativeText", "Layout wird kopiert…");
				form.CloseComponent();
				return;
			}
			form.OpenElement(27, "div");
			form.AddAttribute(28, "class", "zp-form-control");
			form.OpenComponent<DxTextBox>(29);
			form.AddComponentParameter(30, "Text", Model.NewName);
			form.AddComponentParameter(31, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.NewName = value));
			form.AddComponentParameter(32, "TextExpression", newNameExpression);
			form.CloseComponent();
			form.AddMarkupContent(33, "\r\n\t\t\t\t\t");
			form.AddMarkupContent(34, "<label>Name</label>");
			form.CloseElement();
		};

		RenderFragment<IPopupElementInfo> bodyTemplate = _ => body =>
		{
			body.OpenComponent<EditForm>(20);
			body.AddComponentParameter(21, "id", formId);
			body.AddComponentParameter(22, "Model", Model);
			// Submitting the form, for example with Enter in the text box, starts the same copy
			// flow as the copy button.
			body.AddComponentParameter(23, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, StartCopyAsync));
			body.AddAttribute(24, "ChildContent", formContent);
			body.CloseComponent();
		};

		RenderFragment<IPopupElementInfo> footerTemplate = _ => footer =>
		{
			footer.OpenElement(36, "button");
			footer.AddAttribute(37, "type", "button");
			footer.AddAttribute(38, "class", "btn btn-primary");
			footer.AddAttribute(39, "disabled", isCopying);
			footer.AddAttribute(40, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, StartCopyAsync));
			footer.AddContent(41, "Kopieren");
			footer.CloseElement();
			footer.AddMarkupContent(42, "\r\n\t\t");
			footer.OpenElement(43, "button");
			footer.AddAttribute(44, "type", "button");
			footer.AddAttribute(45, "class", "btn btn-secondary");
			footer.AddAttribute(46, "disabled", isCopying);
			footer.AddAttribute(47, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HidePopupCancel));
			footer.AddContent(48, "Abbrechen");
			footer.CloseElement();
		};

		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		// The close button is hidden while copying, and with outside clicks off, the popup cannot
		// be closed until the copy ends.
		builder.AddComponentParameter(5, "ShowCloseButton", !isCopying);
		builder.AddComponentParameter(6, "MinWidth", "420px");
		builder.AddComponentParameter(7, "MinHeight", "180px");
		builder.AddComponentParameter(8, "MaxWidth", "560px");
		builder.AddComponentParameter(9, "MaxHeight", "220px");
		builder.AddComponentParameter(10, "Width", "520px");
		builder.AddComponentParameter(11, "Height", "200px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body p-4");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", headerTemplate);
		builder.AddAttribute(19, "BodyContentTemplate", bodyTemplate);
		builder.AddAttribute(35, "FooterContentTemplate", footerTemplate);
		builder.CloseComponent();
	}
}
public static class CopyLayoutToProjectComponentHelper
{
	public static async Task<CopyLayoutToProjectComponentResult> ShowCopyLayoutToProjectComponent(this IModalService modal, WebProject webProject)
	{
		// The "WebProject" key must match the component's parameter property name, or the
		// parameter is not set and the component falls back to the host project.
		ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () => await modal.Show<CopyLayoutToProjectComponent>(string.Empty, new ModalParameters { { "WebProject", webProject } }, new ModalOptions
		{
			UseCustomLayout = true
		}).Result);
		// A cancelled or dismissed modal gives null; the caller only gets data after a copy that
		// closed with Ok.
		if (!result.Confirmed)
		{
			return null;
		}
		return result.GetData<CopyLayoutToProjectComponentResult>();
	}
}
public sealed class CopyLayoutToProjectComponentModel
{
	/// <summary>
	/// Starts empty rather than null, which matters because StartCopyAsync calls Trim on it.
	/// </summary>
	public string NewName { get; set; } = string.Empty;
}
public sealed class CopyLayoutToProjectComponentResult
{
	/// <summary>
	/// May be null when the copy returned no layout.
	/// </summary>
	public string CopiedLayoutFolderName { get; init; }
}
