/*
 * Renders the permissions tab of the page editor by handing PageId to PermissionsEditComponent.
 * Model and Context are not read here. CheckIsValid and SaveChanges do nothing, so this class
 * itself neither validates nor writes anything when the editor saves.
 */
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.Main.MainMaui.Components.Permissions;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.PageEditing.Content;
public sealed class PageEditPermissionsComponent : RalvenorComponentBase {
	[Parameter]
	public int PageId { get; set; }

	[Parameter]
	public PageEditComponentModel Model { get; set; }

	[Inject]
	private MainFormContext Context { get; set; }

	private void updateUi() {
	}

	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();

		updateUi();
	}

	protected override async Task OnInitializedAsync() {
		await base.OnInitializedAsync();
	}

	public void CheckIsValid(ValidationMessageStore a) {
	}

	public void SaveChanges() {
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder) {
		builder.OpenElement(0, "div");
		builder.OpenComponent<PermissionsEditComponent>(1);
		// PageId is cast to int? so the value matches the child's nullable parameter type. A
		// PageId of 0 is still passed as a value, not as null.
		builder.AddAttribute(2, "PageId", (int?)PageId);
		builder.CloseComponent();
		builder.CloseElement();
	}
}
