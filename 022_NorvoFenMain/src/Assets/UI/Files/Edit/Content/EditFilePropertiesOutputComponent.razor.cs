/*
 * Blazor code-behind for the output section of the file properties editor. On the first parameter
 * set it loads the distinct folder names already entered in the project's assets. It also records
 * whether the edited file asset already has an alternative output folder.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Abstract;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic.API;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;

namespace NorvoFen.Main.Assets.UI.Files.Edit.Content;

public sealed partial class EditFilePropertiesOutputComponent : RalvenorComponentBase
{
	#region Fields
	/// <summary>
	/// Backs the alternativeLocation property. It is seeded once in OnParametersSetAsync and
	/// afterwards changes only through that property's setter.
	/// </summary>
	private bool _initialAlternativeLocationActive = false;
	/// <summary>
	/// Guards the one-time fill, so later parameter updates from the parent do not reload the
	/// folder list or reset the toggle.
	/// </summary>
	private bool _initiallyFilled = false;
	#endregion Fields

	[Inject] private MainFormContext Context { get; set; } = null!;
	
	#region Parameter
	
	[Parameter] public int FileAssetId { get; set; }
	[Parameter] public EditFilePropertiesComponentModel Model { get; set; } = null!;
	
	#endregion Parameter

	#region Properties

	private string? outputFileName { 
		get => Model?.FileAsset?.VisualOutputFileName;
	}
	
	private bool alternativeLocation {
		get => _initialAlternativeLocationActive;
		set => _initialAlternativeLocationActive = value;
	}

	/// <summary>
	/// Reads and writes straight through to the model's file asset. A write is silently dropped
	/// when the model or its file asset is null.
	/// </summary>
	private string? alternativeFolder { 
		get => Model?.FileAsset?.AlternativeVirtualRelativeOutputFolder;
		set
		{
			if (Model == null)
				return;
			if (Model.FileAsset == null)
				return;

			Model.FileAsset.AlternativeVirtualRelativeOutputFolder = value;
		}
	}
	
	private List<string> folderNameList = new List<string>();

	#endregion Properties

	#region Render code

	private void updateUi()
	{
	}

	#endregion Render code

	#region Lifecycle

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (this._initiallyFilled)
			return;
		this._initiallyFilled = true;

		// Falls back to an empty list when the asset manager returns null.
		folderNameList = MainHost.Instance.Project.AssetManager.GetDistinctEnteredFileFolderNames()?.ToList() ?? new List<string>();

		// Null and empty strings both count as having no alternative folder.
		_initialAlternativeLocationActive = !string.IsNullOrEmpty(Model?.FileAsset?.AlternativeVirtualRelativeOutputFolder);

		updateUi();
	}
	
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	#endregion Lifecycle

	#region API Methods

	public void CheckIsValid(ValidationMessageStore messagestore)
	{

	}
	
	public void SaveChanges()
	{
	}

	#endregion API Methods
}
