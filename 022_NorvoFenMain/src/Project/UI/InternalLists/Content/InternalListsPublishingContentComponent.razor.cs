/*
 * Lists the publish file operation jobs that GetAllDirtyJobs returns for the current project, and
 * lets the user delete the focused job or clear them all. The list is loaded once, when a non-null
 * Model first arrives. Focus changes and removals then recompute the canRemove flags through
 * updateUi and re-render.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.Project.UI.InternalLists.Content
{
	public sealed partial class InternalListsPublishingContentComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Set after the first load, so later parameter updates neither query the manager again nor
		/// replace the grid's list.
		/// </summary>
		private bool _modelFilled;

		[Parameter]
		public InternalListsAndQueuesComponentModel Model { get; set; }

		[Inject]
		private MainFormContext Context { get; set; }

		private sealed class PublishingItemViewModel
		{
			public required PublishFileOperationJobInfo Job { get; init; }
			public required long Id { get; init; }
			public required string TypeReadable { get; init; }
			public required string Path { get; init; }
			public required string FormattedDate { get; init; }
			public required DateTime Date { get; set; }
		}

		private PublishingItemViewModel focusedRowDataItem;
		private List<PublishingItemViewModel> items;
		private DxGrid grid;

		private bool canRemove;
		private bool canRemoveAll;

		private void updateUi()
		{
			canRemove = focusedRowDataItem != null;
			// A null list (before loading) and an empty list both disable Remove All.
			canRemoveAll = items is { Count: > 0 };
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			checkFillModel();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);
			if (firstRender)
			{
				// checkFillModel fills items without calling updateUi, so the flags are first
				// computed here and the extra render applies them.
				updateUi();
				StateHasChanged();
			}
		}

		private void checkFillModel()
		{
			// Returning before the flag is set means a later non-null Model still triggers the
			// load.
			if (Model == null)
			{
				return;
			}
			if (_modelFilled)
			{
				return;
			}
			_modelFilled = true;

			using (var mgr = new PublishFileOperationManager(MainHost.Instance.Project, StoreInformation.All))
			{
				var allJobs = mgr.GetAllDirtyJobs();

				var newItems = new List<PublishingItemViewModel>();
				foreach (var job in allJobs)
				{
					var newItem = new PublishingItemViewModel
					{
						Job = job,
						Id = job.ID,
						TypeReadable = job.OperationType.ToString(),
						Path = job.RelativePath,
						Date = job.Date,
						FormattedDate = job.Date <= DateTime.MinValue ? string.Empty : job.Date.ToString("g")
					};
					newItems.Add(newItem);
				}

				items = newItems;
			}

		}


		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// No row, or an item of another type, leaves this null, which disables Remove.
			focusedRowDataItem = e.DataItem as PublishingItemViewModel;
			updateUi();
			InvokeAsync(StateHasChanged);
		}

		private async Task RemoveClick()
		{
			if (focusedRowDataItem == null)
			{
				return;
			}

			focusedRowDataItem.Job.Delete();
			items?.Remove(focusedRowDataItem);
			// The grid is reloaded so that it reflects the removal from the list.
			grid?.Reload();
			focusedRowDataItem = null;

			updateUi();
			await InvokeAsync(StateHasChanged);
		}

		private async Task RemoveAllClick()
		{
			if (items == null || items.Count == 0)
			{
				return;
			}

			// Clears the project's jobs through the manager in one call instead of deleting each
			// job.
			PublishFileOperationManager.ClearCacheAll(MainHost.Instance.Project);
			items.Clear();
			grid?.Reload();
			focusedRowDataItem = null;

			updateUi();
			await InvokeAsync(StateHasChanged);
		}
	}
}
