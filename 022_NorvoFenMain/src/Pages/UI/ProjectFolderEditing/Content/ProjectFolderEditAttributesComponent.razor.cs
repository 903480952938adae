/*
 * Code-behind for the attributes tab of the project-folder edit dialog. It takes the folder id,
 * the shared ProjectFolderEditComponentModel and an initial attribute search text as parameters.
 * Like its sibling tabs, it exposes CheckIsValid and SaveChanges for the dialog to call.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.Attributes.AttributeList;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content;

//#####################################################################################
public sealed partial class ProjectFolderEditAttributesComponent : RalvenorComponentBase
{
	//#####################################################################################
	[Inject]
	private MainFormContext Context { get; set; }
	
	/// <summary>
	/// Id of the folder being edited, passed alongside the model.
	/// </summary>
	[Parameter]
	public int ProjectFolderId { get; set; }

	/// <summary>
	/// Edit state shared with the other tabs of the same dialog.
	/// </summary>
	[Parameter]
	public ProjectFolderEditComponentModel Model { get; set; }
	
	/// <summary>
	/// Search text handed through from ShowProjectFolderEditComponent's initialAttributeSearchText.
	/// </summary>
	[Parameter]
	public string InitialSearchText { get; set; }
	
	
	//#####################################################################################
	private void updateUi() {
	}

	//#####################################################################################
	protected override async Task OnParametersSetAsync()
	{
		// The base hook runs first, then the local UI refresh, on every parameter set.
		await base.OnParametersSetAsync();
		updateUi();
	}
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}
	
	//#####################################################################################
	public void CheckIsValid(ValidationMessageStore _) {
	}

	//#####################################################################################
	public void SaveChanges() {
	}
}
