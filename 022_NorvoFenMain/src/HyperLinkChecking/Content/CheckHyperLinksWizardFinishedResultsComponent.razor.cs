/*
 * Code-behind for the finished-results step of the link-checking wizard. It tracks the grid's
 * focused result row and mirrors it into Model.SelectedItem. It also lets the user exclude the
 * selected URL or edit the exclusion list. Either exclusion change writes the project's wildcards
 * through a fresh LinkCheckingController, invalidates persisted results and filters
 * Model.FoundItems down to the items that are not excluded. After each change, updateUi recomputes
 * the toolbar flags and raises NeedUpdateUi for the parent.
 */
using Blazored.Toast;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.HyperLinkChecking.Content
{
	public sealed partial class CheckHyperLinksWizardFinishedResultsComponent : RalvenorComponentBase
	{
		private bool _modelFilled;
		/// <summary>
		/// Re-entrancy guard, true only while updateUi runs, so a nested call during NeedUpdateUi
		/// returns at once.
		/// </summary>
		private bool _insideUpdateUi;
		private CheckHyperLinksResultItemViewModel focusedRowDataItem;
		private DxGrid grid;
		private DxContextMenu resultContextMenu;
		private bool canGoto;
		private bool canShowDetails;
		private bool canIgnoreSelectedUrl;
		private bool isDetailDisplayed;
		private string details;
		[Parameter]
		public CheckHyperLinksWizardComponentModel Model { get; set; }
		[Parameter]
		public EventCallback NeedUpdateUi { get; set; }
		[Parameter]
		public EventCallback WantGoTo { get; set; }

		private string exclusionsToolbarText => $"Ausschlüsse ({DefinedExcludesCount})";

		/// <summary>
		/// Each read builds a new controller over the current project, so the label follows the
		/// latest saved wildcards.
		/// </summary>
		private int DefinedExcludesCount => CreateController().ExcludeWildcardsCount;

		/// <summary>
		/// Goto and details need a focused row, while ignoring also needs a non-blank ExternalUrl.
		/// NeedUpdateUi is invoked without awaiting.
		/// </summary>
		private void updateUi()
		{
			if (_insideUpdateUi)
			{
				return;
			}

			_insideUpdateUi = true;

			try
			{
				canGoto = focusedRowDataItem != null;
				canShowDetails = focusedRowDataItem != null;
				canIgnoreSelectedUrl = !string.IsNullOrWhiteSpace(focusedRowDataItem?.ExternalUrl);
				NeedUpdateUi.InvokeAsync();
			}
			finally
			{
				_insideUpdateUi = false;
			}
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
				await ensureInitialSelectionAsync();
			}
		}

		/// <summary>
		/// Only latches _modelFilled once a non-null Model arrives, and nothing else is filled
		/// here.
		/// </summary>
		private void checkFillModel()
		{
			if (Model == null)
			{
				return;
			}

			if (_modelFilled)
			{
				return;
			}

			_modelFilled = true;
		}

		/// <summary>
		/// Runs after the first render, when the grid reference can be bound. An existing
		/// Model.SelectedItem wins. Otherwise the first found item is chosen, written back to the
		/// Model and focused in the grid.
		/// </summary>
		private async Task ensureInitialSelectionAsync()
		{
			if (Model == null)
			{
				focusedRowDataItem = null;
				updateUi();
				return;
			}

			if (Model.SelectedItem != null)
			{
				focusedRowDataItem = Model.SelectedItem;
				updateUi();
				return;
			}

			var item = Model.FoundItems.FirstOrDefault();

			if (item == null)
			{
				focusedRowDataItem = null;
				updateUi();
				return;
			}

			focusedRowDataItem = item;

			Model.SelectedItem = item;

			if (grid != null)
			{
				await grid.SetFocusedDataItemAsync(item);
			}

			updateUi();
			await InvokeAsync(StateHasChanged);
		}

		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// A data item of another type becomes null through the cast, which disables Goto and
			// details.
			focusedRowDataItem = e.DataItem as CheckHyperLinksResultItemViewModel;
			if (Model != null) Model.SelectedItem = focusedRowDataItem;
			updateUi();
			InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Focuses the right-clicked row before showing the menu, so menu actions apply to that
		/// item rather than the previous selection.
		/// </summary>
		private async Task OnResultContextMenuAsync(MouseEventArgs e, CheckHyperLinksResultItemViewModel item)
		{
			if (grid != null)
			{
				await grid.SetFocusedDataItemAsync(item);
			}

			focusedRowDataItem = item;

			if (Model != null)
			{
				Model.SelectedItem = item;
			}

			updateUi();

			if (resultContextMenu != null)
			{
				await resultContextMenu.ShowAsync(e);
			}
		}

		private async Task IgnoreSelectedUrlAsync()
		{
			// Model.SelectedItem is preferred over the focused row. The raw URL becomes a
			// wildcard, and normalizing drops it if it is already present in any casing.
			var url = (Model?.SelectedItem ?? focusedRowDataItem)?.ExternalUrl;

			if (string.IsNullOrWhiteSpace(url))
			{
				return;
			}

			var controller = CreateController();

			controller.ExcludeWildcards = NormalizeWildcards(controller.ExcludeWildcards.Append(url));

			InvalidateStoredResults();

			await ApplyCurrentExclusionsToResultsAsync();

			Toast.ShowSuccess("URL wurde zu den Ausschlüssen hinzugefügt.");
		}

		private async Task EditExclusionsAsync()
		{
			await ApplyCurrentExclusionsToResultsAsync();

			var controller = CreateController();

			var result = await CheckHyperLinksExclusionsEditComponentHelper.ShowCheckHyperLinksExclusionsEditComponentIntelli(Modal, controller.ExcludeWildcards);

			if (result == null)
			{
				return;
			}

			controller.ExcludeWildcards = NormalizeWildcards(result.Wildcards);

			InvalidateStoredResults();

			await ApplyCurrentExclusionsToResultsAsync();

			Toast.ShowSuccess("URL-Ausschlüsse wurden gespeichert.");
		}

		/// <summary>
		/// Keeps the selection near its old position. With items [A,B,C], focused B at index 1, and
		/// B excluded, the list becomes [A,C] and Min(1,1)=1 selects C. An IndexOf of -1 is clamped
		/// to 0.
		/// </summary>
		private async Task ApplyCurrentExclusionsToResultsAsync()
		{
			if (Model == null)
			{
				return;
			}

			var currentItem = focusedRowDataItem;
			var currentIndex = currentItem == null ? 0 : Math.Max(0, Model.FoundItems.IndexOf(currentItem));
			var controller = CreateController();

			// FoundItems is replaced by a new list, so the grid must be reloaded to show it.
			Model.FoundItems = Model.FoundItems.Where(item => !controller.IsUrlExcluded(item.ExternalUrl)).ToList();

			if (currentItem != null && Model.FoundItems.Contains(currentItem))
			{
				focusedRowDataItem = currentItem;
			}
			else
			{
				focusedRowDataItem = Model.FoundItems.Count == 0
					? null
					: Model.FoundItems[Math.Min(currentIndex, Model.FoundItems.Count - 1)];
			}

			Model.SelectedItem = focusedRowDataItem;

			// When no items remain, the details pane is closed so it does not show a removed
			// entry.
			if (focusedRowDataItem == null)
			{
				isDetailDisplayed = false;
				details = null;
			}

			if (grid != null)
			{
				grid.Reload();

				if (focusedRowDataItem != null)
				{
					await grid.SetFocusedDataItemAsync(focusedRowDataItem);
				}
			}

			updateUi();
			await InvokeAsync(StateHasChanged);
		}

		private static string[] NormalizeWildcards(IEnumerable<string> wildcards)
		{
			// Each entry is split on semicolons, CR, LF and spaces, and null counts as empty. For
			// example, ["a.com; b.com", "A.COM\nc.com", null] yields a.com, b.com, c.com, because
			// A.COM matches a.com ignoring case.
			return
				wildcards
				.SelectMany(w => (w ?? string.Empty).Split(new[] { ";", "\r", "\n", " " }, StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
				.Where(w => !string.IsNullOrWhiteSpace(w))
				.Distinct(StringComparer.OrdinalIgnoreCase)
				.ToArray();
		}

		/// <summary>
		/// A fresh controller is built per call from the current project, with null as its first
		/// argument.
		/// </summary>
		private static LinkCheckingController CreateController()
		{
			return new LinkCheckingController(null, MainHost.Instance.Project);
		}

		/// <summary>
		/// The persistence manager is rooted at the project's base folder.
		/// </summary>
		private static void InvalidateStoredResults()
		{
			var project = MainHost.Instance.Project;
			var persistanceManager = new LinkCheckingPersistanceManager(project.BaseFolderPath);

			persistanceManager.Invalidate();
		}

		private void Goto_Click()
		{
			WantGoTo.InvokeAsync();
		}

		private void ShowDetails_Click()
		{
			// Details come only from Model.SelectedItem, so a focused row without a Model shows
			// nothing.
			if (Model?.SelectedItem != null)
			{
				details = Model.SelectedItem.FullDescriptionIntelligent;
				isDetailDisplayed = true;
				updateUi();
				InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Clears the details pane state without calling updateUi or re-rendering.
		/// </summary>
		public void Reset()
		{
			isDetailDisplayed = false;
			details = null;
		}

		[Inject]
		private MainFormContext Context { get; set; }

		private void CloseDetails()
		{
			isDetailDisplayed = false;
			details = null;
			updateUi();
			InvokeAsync(StateHasChanged);
		}
	}
}
