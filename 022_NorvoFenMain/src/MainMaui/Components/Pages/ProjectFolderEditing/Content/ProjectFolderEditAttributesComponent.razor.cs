/*
 * Blazor code-behind for one part of the project folder editor; it receives the folder id and the
 * shared ProjectFolderEditComponentModel as parameters, and the MainFormContext by injection.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.MainMaui.Components.Attributes.AttributeList;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;

public sealed partial class ProjectFolderEditAttributesComponent : RalvenorComponentBase {
	[Parameter] public int ProjectFolderId { get; set; }
	[Parameter] public ProjectFolderEditComponentModel Model { get; set; }

	[Inject] private MainFormContext Context { get; set; }

	private void updateUi() { }

	/// <summary>
	/// Runs after every parameter update; the base step completes before updateUi refreshes the
	/// view state.
	/// </summary>
	protected override async Task OnParametersSetAsync() {
		await base.OnParametersSetAsync();
		updateUi();
	}

	protected override async Task OnInitializedAsync() {
		await base.OnInitializedAsync();
	}

	public void CheckIsValid(ValidationMessageStore validationMessages) { }

	public void SaveChanges() { }
}
