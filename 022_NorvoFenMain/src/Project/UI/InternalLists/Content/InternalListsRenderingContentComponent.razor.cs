/*
 * Shows the project's dirty render file-operation jobs in a grid and lets the user delete the
 * focused job or clear them all. When Model first arrives, the parameter lifecycle fills the item
 * list once through a RenderFileOperationManager. Row focus and the remove handlers then change
 * that list, reload the grid and recompute the button flags through updateUi before re-rendering.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.Project.UI.InternalLists.Content;

public sealed partial class InternalListsRenderingContentComponent : RalvenorComponentBase
{
	/// <summary>
	/// Makes checkFillModel read jobs only on the first parameter set with a non-null Model, so
	/// later parameter updates keep the in-memory list.
	/// </summary>
	private bool _modelFilled;

	// Manual input

	private RenderingItemViewModel? focusedRowDataItem;
	private List<RenderingItemViewModel>? items;

	// References

	private DxGrid? grid;

	// Intern

	private bool canRemove;
	private bool canRemoveAll;

	// Interaction

	[Parameter]
	public InternalListsAndQueuesComponentModel Model { get; set; }

	/// <summary>
	/// Remove needs a focused row and remove-all needs at least one item; callers must re-render
	/// afterwards for the flags to show.
	/// </summary>
	private void updateUi()
	{
		canRemove = focusedRowDataItem != null;
		canRemoveAll = items is { Count: > 0, };
	}

	#region Lifecycle

	protected override async Task OnParametersSetAsync()
	{
		// reload parameters
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// The list was filled in OnParametersSetAsync before this first render, so the flags are
		// computed here and StateHasChanged renders them.
		if (firstRender)
		{
			updateUi();
			StateHasChanged();
		}
	}

	#endregion

	#region Logic

	private void checkFillModel()
	{
		// The model is not available at this time
		if (Model == null)
		{
			return;
		}

		// Only fill once
		if (_modelFilled)
		{
			return;
		}

		_modelFilled = true;

		// The manager is disposed when the method ends, after its jobs have been copied into view
		// models.
		using var fileOperationManager = new RenderFileOperationManager(MainHost.Instance.Project, StoreInformation.All);

		IEnumerable<RenderFileOperationJobInfo> jobs = fileOperationManager.GetAllDirtyJobsForGui();

		List<RenderingItemViewModel> tmpItems = [];

		foreach (RenderFileOperationJobInfo job in jobs)
		{
			// FormattedDate stays empty for a Date at or below DateTime.MinValue; otherwise it
			// holds the current culture's short date and time ("g").
			var item = new RenderingItemViewModel
			           {
				           Job = job,
				           Id = job.ID,
				           TypeReadable = job.OperationType.ToString(),
				           SourcePath = job.RelativePath1,
				           DestinationPath = job.RelativePath2,
				           Date = job.Date,
				           FormattedDate = job.Date <= DateTime.MinValue ? string.Empty : job.Date.ToString("g"),
			           };

			tmpItems.Add(item);
		}

		items = tmpItems;
	}

	#endregion

	#region Eventhandling

	private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
	{
		focusedRowDataItem = e.DataItem as RenderingItemViewModel;
		updateUi();
		// InvokeAsync runs the re-render on the component's dispatcher.
		InvokeAsync(StateHasChanged);
	}

	private async Task RemoveClick()
	{
		if (focusedRowDataItem == null)
		{
			return;
		}

		// The job is deleted first, then its row is dropped and the grid reloaded; clearing focus
		// disables the remove button.
		focusedRowDataItem.Job.Delete();
		items?.Remove(focusedRowDataItem);
		grid?.Reload();
		focusedRowDataItem = null;
		updateUi();

		await InvokeAsync(StateHasChanged); // update whole UI
	}

	private async Task RemoveAllClick()
	{
		if (items == null || items.Count == 0)
		{
			return;
		}

		// Clears all cached jobs for the whole project through the manager instead of deleting
		// each listed job.
		RenderFileOperationManager.ClearCacheAll(MainHost.Instance.Project);

		items.Clear();
		grid?.Reload();
		focusedRowDataItem = null;
		updateUi();

		await InvokeAsync(StateHasChanged); // update whole UI
	}

	#endregion

	#region Records

	/// <summary>
	/// Grid row model; Job keeps the source job so RemoveClick can delete it.
	/// </summary>
	private sealed class RenderingItemViewModel
	{
		public required RenderFileOperationJobInfo Job
		{
			get;
			init;
		}

		public required long Id
		{
			get;
			init;
		}

		public required string TypeReadable
		{
			get;
			init;
		}

		public required string SourcePath
		{
			get;
			init;
		}

		public required string DestinationPath
		{
			get;
			init;
		}

		public required string FormattedDate
		{
			get;
			init;
		}

		// Intern

		public required DateTime Date
		{
			get;
			set;
		}
	}

	#endregion

	#region Dependency injection

	[Inject]
	private MainFormContext Context
	{
		get;
		set;
	}

	#endregion
}
