/*
 * Grid that lists one category's file assets, fetched from the project's asset manager and
 * transformed into compact view models. A parent loads a category at once through
 * FillWithCategoryFiles. A parameter update reloads only when the model has no tree data source or
 * the selected category differs from the last one loaded. Focusing a row raises
 * SelectedFileChanged with that file's id and records the row's category as the selected one.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Files.Main.Content;
using NorvoFen.Main.MainMaui.Components.Files.Main.Models;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectFile.Content;

public sealed partial class FileAssetFilesComponent : RalvenorComponentBase
{
	#region Bind

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter]
	public SelectFileComponentModel Model { get; set; } = null!;

	private DevExpress.Blazor.DxGrid grid = null!;

	private List<WebFileAssetCompactViewModel>? GridData { get; set; }

	private int _selectedCategoryId = 0;
	/// <summary>
	/// Category last loaded into the grid; checkFill compares it with _selectedCategoryId to avoid
	/// reloading on every parameter update.
	/// </summary>
	private int _previouslySelectedCategoryId = 0;

	[Parameter]
	public EventCallback<FileAssetFilesSelectedFileChangedEventArgs> SelectedFileChanged { get; set; }

	[Parameter]
	public EventCallback<FileAssetFilesReloadCategoryEventArgs> ReloadCategory { get; set; }

	[Parameter]
	public EventCallback<FileAssetFilesImportFilesEventArgs> ImportFiles { get; set; }

	#endregion

	#region Update Ui

	private void updateUi()
	{
	}

	#endregion

	#region Parameters

	public void FillWithCategoryFiles(int categoryId)
	{
		_selectedCategoryId = categoryId;
		doFill();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFill();
		updateUi();
	}

	#endregion

	#region Fill

	private void checkFill()
	{
		if (Model?.TreeDataSource == null || _selectedCategoryId != _previouslySelectedCategoryId)
			doFill();
	}

	private void doFill()
	{
		// Zero or a negative id means no category: the grid is emptied and the last-loaded id
		// stays unchanged.
		if (_selectedCategoryId <= 0)
		{
			GridData = null;
			return;
		}

		var files = MainHost.Instance.Project.AssetManager.GetFileAssetsByCategory(_selectedCategoryId);

		GridData = files.Select(m =>
		{
			return m.Transform();
		}).ToList();

		_previouslySelectedCategoryId = _selectedCategoryId;

		// Select first
		if (files.Any())
		{
			// When files exist, row 0 receives focus, which can in turn raise OnFocusedRowChanged;
			// the null-conditional skips this while no grid reference is set.
			grid?.SetFocusedRowIndex(0);
		}
	}

	#endregion

	#region Events

	#region Grid events

	private async Task OnFocusedRowChanged(DevExpress.Blazor.GridFocusedRowChangedEventArgs arg)
	{
		var focusedRow = (WebFileAssetCompactViewModel)arg.DataItem;
		// A focus change without a data item is ignored.
		if (focusedRow == null) return;

		await SelectedFileChanged.InvokeAsync(new FileAssetFilesSelectedFileChangedEventArgs
		{
			FileAssetId = focusedRow.Id,
		});

		// Example: focusing a row whose CategoryId is 7 sets _selectedCategoryId to 7, so the next
		// parameter update reloads only if 7 differs from the last loaded category.
		_selectedCategoryId = focusedRow.CategoryId;
		updateUi();
	}

	#endregion

	#endregion
}
