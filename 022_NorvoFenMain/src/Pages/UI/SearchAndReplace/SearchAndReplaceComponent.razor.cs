/*
 * Drives a modal dialog that searches, or searches and replaces, text in project articles, pages
 * or scripted templates, depending on Mode. On the first parameter pass it restores the last-used
 * options and text histories from application storage. It builds the scope choices from the
 * selected page or project folder and shows the results kept from the previous run. A submit
 * validates the input, saves the options and history, and runs the search or replace on a
 * background task with a cancellation token. Double-clicking a row, or pressing Goto, closes the
 * modal with the target page and article; after a replace, closing also queues a rebuild of the
 * current page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools.SearchAndReplace;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.SearchAndReplace
{
	public sealed partial class SearchAndReplaceComponent : RalvenorComponentBase, IAsyncDisposable
	{
		private const string SearchTextStorageKey = "SearchAndReplaceComponent.SearchText";
		private const string ReplaceTextStorageKey = "SearchAndReplaceComponent.ReplaceText";

		private const string CancellingProgressText = "Wird abgebrochen…";

		private const string SearchInStorageKey = "SearchAndReplaceComponent.SearchIn";
		private const string SearchWhatStorageKey = "SearchAndReplaceComponent.SearchWhat";
		private const string MatchModeStorageKey = "SearchAndReplaceComponent.MatchMode";
		private const string SearchCaseSensitiveStorageKey = "SearchAndReplaceComponent.SearchCaseSensitive";
		private const string SearchWholeWordsStorageKey = "SearchAndReplaceComponent.SearchWholeWords";
		private const string SearchMoreFieldsStorageKey = "SearchAndReplaceComponent.SearchMoreFields";
		private const string SearchTextHistoryStorageKey = "SearchAndReplaceComponent.SearchTextHistory";
		private const string ReplaceTextHistoryStorageKey = "SearchAndReplaceComponent.ReplaceTextHistory";

		/// <summary>
		/// Histories are stored as one string with their entries joined by this separator, because
		/// each storage key holds a single value.
		/// </summary>
		private const string HistorySeparator = "---###---";
		/// <summary>
		/// Caps both the in-memory history lists, when an entry is added, and the saved string,
		/// when it is written.
		/// </summary>
		private const int MaxHistoryEntries = 20;
		/// <summary>
		/// One result object, filled in and returned only by GotoAsync.
		/// </summary>
		private readonly SearchAndReplaceComponentResult results = new();

		/// <summary>
		/// Static, so every instance in the process shares them. Results of the last search, and of
		/// the last replace, reappear when the dialog is opened again in the same mode.
		/// </summary>
		private static List<SearchAndReplaceResultItem> _lastSearchResults = new();
		private static List<SearchAndReplaceResultItem> _lastReplaceResults = new();

		private EditContext? editContext;
		private ValidationMessageStore? messageStore;

		private CancellationTokenSource? _processingCts;
		private DxGrid? grid;
		private SearchAndReplaceResultItem? focusedRowDataItem;
		private bool showValidationSummary;
		private bool didOkOrCancel;
		/// <summary>
		/// Set by fillDataOnce when initial search text is passed in. Consumed once after the first
		/// render so that the run starts automatically.
		/// </summary>
		private bool autoRunOnFirstRender;
		private bool didFillData;
		private bool showProjectFolderColumn;
		/// <summary>
		/// Guards queueBuildAfterCloseIfRequired, which can be reached from Goto, cancel, close and
		/// dispose, so that at most one rebuild is queued.
		/// </summary>
		private bool didTriggerRebuildAfterReplace;
		private bool searchOptionsExpanded;

		private List<SearchAndReplaceOptionItem> searchInItems = new();

		private readonly List<SearchAndReplaceOptionItem> searchWhatItems = new()
		{
			new(Resources.Str_UITools_SearchObjectArticles, SearchAndReplaceTarget.ArticlesOnly.ToString()),
			new(Resources.Str_UITools_SearchObjectPages, SearchAndReplaceTarget.PagesOnly.ToString()),
			new(Resources.Str_UITools_SearchObjectArticlesAndPages, SearchAndReplaceTarget.ArticlesAndPages.ToString()),
			new(Resources.Str_UITools_SearchObjectScriptedTemplates, SearchAndReplaceTarget.ScriptedTemplates.ToString())
		};

		private readonly List<SearchAndReplaceOptionItem> matchModeItems = new()
		{
			new(Resources.Str_UITools_SearchMethodSubstring, SearchAndReplaceMatchMode.Substring.ToString()),
			new(Resources.Str_UITools_SearchMethodRegEx, SearchAndReplaceMatchMode.RegularExpression.ToString())
		};

		private List<string> searchTextHistoryItems = new();
		private List<string> replaceTextHistoryItems = new();

		private const string formId = "SearchAndReplaceComponentForm";

		/// <summary>
		/// The form model bound to editContext. Scope, target and match mode are held as enum
		/// names, so that they compare directly with SearchAndReplaceOptionItem.Value.
		/// DidReplaceSomething stays true across several runs in one dialog session.
		/// </summary>
		private sealed class SearchAndReplaceComponentModel
		{
			public string SearchText { get; set; } = string.Empty;

			public string ReplaceText { get; set; } = string.Empty;

			public string SearchIn { get; set; } = SearchAndReplaceScope.Globally.ToString();

			public string SearchWhat { get; set; } = SearchAndReplaceTarget.ArticlesAndPages.ToString();

			public string MatchMode { get; set; } = SearchAndReplaceMatchMode.Substring.ToString();

			public bool SearchCaseSensitive { get; set; }
			public bool SearchWholeWords { get; set; }
			public bool SearchMoreFields { get; set; }

			public bool IsBusy { get; set; }
			public bool IsCancelRequested { get; set; }

			public bool DidReplaceSomething { get; set; }

			public bool WantBuildAfterClose { get; set; }

			public int TotalReplacedOccurrences { get; set; }

			public string ContextDescription { get; set; } = string.Empty;

			public string ResultSummary { get; set; } = string.Empty;

			public string ErrorMessage { get; set; } = string.Empty;

			public List<SearchAndReplaceResultItem> Results { get; set; } = new();
		}

		private sealed record SearchAndReplaceOptionItem(string Name, string Value);

		[Parameter]
		public SearchAndReplaceComponentMode Mode { get; set; }

		[Parameter]
		public SearchAndReplaceInitializationParameters InitializationParameters { get; set; } = new();

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = default!;

		private SearchAndReplaceComponentModel Model { get; } = new();

		/// <summary>
		/// A row must be focused before Goto can run. OnFocusedRowChanged sets this to null when
		/// the row is not a result item.
		/// </summary>
		private bool CanGoto => focusedRowDataItem != null;

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
			// The EditContext is bound to Model. Validation requests from the form therefore go
			// through HandleValidationRequested into ValidateInput.
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			// Runs on every parameter update, but fillDataOnce does its work only on the first
			// call. Later updates therefore do not overwrite what the user has typed.
			fillDataOnce();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			// Deferred until after the first render, so the dialog and its grid are on screen
			// before the automatic run focuses the first result.
			if (firstRender && autoRunOnFirstRender)
			{
				autoRunOnFirstRender = false;
				await StartProcessingAsync();
			}
		}

		private void fillDataOnce()
		{
			if (didFillData)
				return;

			// The flag is set before any loading, so this method can never fill the data twice.
			didFillData = true;

			// Persisted values load first. The steps below then correct the scope against the
			// current context, and InitialSearchText can override the restored search text.
			loadPersistedValues();

			var context = resolveExecutionContext();

			fillSearchInOptions(context);
			ensureValidSelectedOptions();
			searchOptionsExpanded = HasActiveAdvancedOptions();

			Model.ContextDescription = createContextDescription(context);

			// Copies the static list, so that later changes to Model.Results cannot alter the
			// shared list.
			Model.Results = Mode == SearchAndReplaceComponentMode.Search
				? _lastSearchResults.ToList()
				: _lastReplaceResults.ToList();

			// The project folder column is shown only when the project has more than one folder.
			showProjectFolderColumn = MainHost.Instance.Project.PageManager.ProjectFolderCount() > 1;

			string initialSearchText = InitializationParameters.InitialSearchText?.Trim() ?? string.Empty;
			if (!string.IsNullOrWhiteSpace(initialSearchText))
			{
				Model.SearchText = initialSearchText;
				autoRunOnFirstRender = true;
			}

			updateSummaryFromCurrentResults();
		}

		private void loadPersistedValues()
		{
			var storage = MainHost.Instance.ApplicationLifetimeStorage;

			// Storage may be null. Any value that does not match an available option is corrected
			// afterwards by ensureValidSelectedOptions.
			Model.SearchText = Convert.ToString(storage?.RetrieveValue(SearchTextStorageKey)) ?? string.Empty;
			Model.ReplaceText = Convert.ToString(storage?.RetrieveValue(ReplaceTextStorageKey)) ?? string.Empty;
			Model.SearchIn = Convert.ToString(storage?.RetrieveValue(SearchInStorageKey)) ?? SearchAndReplaceScope.Globally.ToString();
			Model.SearchWhat = Convert.ToString(storage?.RetrieveValue(SearchWhatStorageKey)) ?? SearchAndReplaceTarget.ArticlesAndPages.ToString();
			Model.MatchMode = Convert.ToString(storage?.RetrieveValue(MatchModeStorageKey)) ?? SearchAndReplaceMatchMode.Substring.ToString();
			Model.SearchCaseSensitive = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(storage?.RetrieveValue(SearchCaseSensitiveStorageKey));
			Model.SearchWholeWords = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(storage?.RetrieveValue(SearchWholeWordsStorageKey));
			Model.SearchMoreFields = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(storage?.RetrieveValue(SearchMoreFieldsStorageKey));

			searchTextHistoryItems = loadHistoryItems(storage, SearchTextHistoryStorageKey);
			replaceTextHistoryItems = loadHistoryItems(storage, ReplaceTextHistoryStorageKey);
		}

		private void persistValues()
		{
			var storage = MainHost.Instance.ApplicationLifetimeStorage;

			if (storage == null)
				return;

			// The search text is saved trimmed, but the replace text is saved exactly as typed,
			// because leading or trailing spaces in a replacement are meaningful.
			storage.PersistValue(SearchTextStorageKey, Model.SearchText.Trim());
			storage.PersistValue(ReplaceTextStorageKey, Model.ReplaceText);
			storage.PersistValue(SearchInStorageKey, Model.SearchIn);
			storage.PersistValue(SearchWhatStorageKey, Model.SearchWhat);
			storage.PersistValue(MatchModeStorageKey, Model.MatchMode);
			storage.PersistValue(SearchCaseSensitiveStorageKey, Model.SearchCaseSensitive);
			storage.PersistValue(SearchWholeWordsStorageKey, Model.SearchWholeWords);
			storage.PersistValue(SearchMoreFieldsStorageKey, Model.SearchMoreFields);
			saveHistoryItems(storage, SearchTextHistoryStorageKey, searchTextHistoryItems);
			saveHistoryItems(storage, ReplaceTextHistoryStorageKey, replaceTextHistoryItems);
		}

		private static List<string> loadHistoryItems(Zeta.VoyagerLibrary.Core.Tools.Storage.IPersistentPairStorage? storage, string key)
		{
			// Splits the stored string, trims each entry, drops blank ones and removes
			// case-insensitive duplicates, keeping the first. For example,
			// "abc---###---ABC---###--- x " loads as ["abc", "x"].
			string? value = Convert.ToString(storage?.RetrieveValue(key));
			if (string.IsNullOrWhiteSpace(value))
				return new();

			return value
				.Split(new[] { HistorySeparator }, StringSplitOptions.RemoveEmptyEntries)
				.Select(item => item.Trim())
				.Where(item => !string.IsNullOrWhiteSpace(item))
				.Distinct(StringComparer.OrdinalIgnoreCase)
				.ToList();
		}

		private static void saveHistoryItems(Zeta.VoyagerLibrary.Core.Tools.Storage.IPersistentPairStorage? storage, string key, IReadOnlyCollection<string> items)
		{
			if (storage == null)
				return;

			// Trims each entry, skips blank ones and writes at most MaxHistoryEntries of them, in
			// list order, so the newest entries are kept.
			string joinedValue = string.Join(
				HistorySeparator,
				items
					.Select(item => item.Trim())
					.Where(item => !string.IsNullOrWhiteSpace(item))
					.Take(MaxHistoryEntries));

			storage.PersistValue(key, joinedValue);
		}

		private static void addHistoryItem(IList<string> items, string? value)
		{
			string trimmedValue = value?.Trim() ?? string.Empty;
			if (string.IsNullOrWhiteSpace(trimmedValue))
				return;

			// Walks backwards so that RemoveAt does not shift indexes still to be checked. Any
			// case-insensitive match is removed before the value is put at the front. For example,
			// ["b", "a"] plus "A" becomes ["A", "b"].
			for (int i = items.Count - 1; i >= 0; i--)
			{
				if (string.Equals(items[i], trimmedValue, StringComparison.OrdinalIgnoreCase))
					items.RemoveAt(i);
			}

			items.Insert(0, trimmedValue);

			// Drops the oldest entries from the end until at most MaxHistoryEntries remain.
			while (items.Count > MaxHistoryEntries)
				items.RemoveAt(items.Count - 1);
		}

		private SearchAndReplaceExecutionContext resolveExecutionContext()
		{
			var pageManager = MainHost.Instance.Project.PageManager;

			// An id of zero or less means that nothing is selected. StartProcessingAsync calls
			// this again, so the page and folder are looked up fresh at run time.
			WebPage? selectedPage = InitializationParameters.PageId > 0
				? pageManager.GetPageByID(InitializationParameters.PageId)
				: null;

			WebProjectFolder? selectedProjectFolder = InitializationParameters.ProjectFolderId > 0
				? pageManager.GetProjectFolderByID(InitializationParameters.ProjectFolderId)
				: null;

			return new SearchAndReplaceExecutionContext
			{
				SelectedPage = selectedPage,
				SelectedProjectFolder = selectedProjectFolder
			};
		}

		private void fillSearchInOptions(SearchAndReplaceExecutionContext context)
		{
			// Global scope is always offered. Folder scope needs a page or a folder, and the two
			// page scopes need a page. Globally is therefore always the first item and the
			// fallback.
			searchInItems = new()
			{
				new(Resources.Str_UITools_SearchGlobally, SearchAndReplaceScope.Globally.ToString())
			};

			if (context.SelectedProjectFolder != null || context.SelectedPage != null)
				searchInItems.Add(new(Resources.Str_UITools_SearchCurrentProjectFolder, SearchAndReplaceScope.CurrentProjectFolder.ToString()));

			if (context.SelectedPage != null)
			{
				searchInItems.Add(new(Resources.Str_UITools_SearchCurrentPageAndChildPages, SearchAndReplaceScope.CurrentPageAndChilds.ToString()));
				searchInItems.Add(new(Resources.Str_UITools_SearchCurrentPageOnly, SearchAndReplaceScope.CurrentPage.ToString()));
			}
		}

		private void ensureValidSelectedOptions()
		{
			// A restored scope can be missing from the current options, for example CurrentPage
			// when no page is selected. It then falls back to the first option, Globally.
			if (searchInItems.All(item => item.Value != Model.SearchIn))
				Model.SearchIn = searchInItems.First().Value;

			if (searchWhatItems.All(item => item.Value != Model.SearchWhat))
				Model.SearchWhat = SearchAndReplaceTarget.ArticlesAndPages.ToString();

			if (matchModeItems.All(item => item.Value != Model.MatchMode))
				Model.MatchMode = SearchAndReplaceMatchMode.Substring.ToString();
		}

		/// <summary>
		/// True when any option differs from its default. fillDataOnce uses this to open the
		/// options panel when non-default settings were restored.
		/// </summary>
		private bool HasActiveAdvancedOptions()
		{
			bool defaultScope = string.Equals(Model.SearchIn, SearchAndReplaceScope.Globally.ToString(), StringComparison.OrdinalIgnoreCase);
			bool defaultTarget = string.Equals(Model.SearchWhat, SearchAndReplaceTarget.ArticlesAndPages.ToString(), StringComparison.OrdinalIgnoreCase);
			bool defaultMatchMode = string.Equals(Model.MatchMode, SearchAndReplaceMatchMode.Substring.ToString(), StringComparison.OrdinalIgnoreCase);
			bool defaultCaseSensitive = !Model.SearchCaseSensitive;
			bool defaultWholeWords = !Model.SearchWholeWords;
			bool defaultMoreFields = !Model.SearchMoreFields;

			return !(defaultScope && defaultTarget && defaultMatchMode && defaultCaseSensitive && defaultWholeWords && defaultMoreFields);
		}

		private string GetCollapsedOptionsSummary()
		{
			// Builds a one-line summary for the collapsed panel: the three choices always, then
			// each checkbox only when it is set, all joined with " · ".
			var parts = new List<string>
			{
				$"Bereich: {GetOptionName(searchInItems, Model.SearchIn)}",
				$"Elemente: {GetOptionName(searchWhatItems, Model.SearchWhat)}",
				$"Methode: {GetOptionName(matchModeItems, Model.MatchMode)}"
			};

			if (Model.SearchCaseSensitive)
				parts.Add("Groß-/Kleinschreibung");

			if (Model.SearchWholeWords)
				parts.Add("Ganze Wörter");

			if (Model.SearchMoreFields)
				parts.Add("Zusätzliche Felder");

			return string.Join(" · ", parts);
		}

		private static string GetOptionName(IReadOnlyCollection<SearchAndReplaceOptionItem> items, string? value)
		{
			// Returns the display name of the matching option. If none matches, it returns the raw
			// value, or an empty string when that value is null.
			return items.FirstOrDefault(item => string.Equals(item.Value, value, StringComparison.OrdinalIgnoreCase))?.Name ?? value ?? string.Empty;
		}

		private void ToggleSearchOptions()
		{
			searchOptionsExpanded = !searchOptionsExpanded;
		}

		private string GetSearchOptionsToggleText()
		{
			return searchOptionsExpanded ? "Suchoptionen ausblenden" : "Weitere Suchoptionen anzeigen";
		}

		private string createContextDescription(SearchAndReplaceExecutionContext context)
		{
			// The page takes precedence over the folder when both are set.
			if (context.SelectedPage != null)
				return $"Auswahlkontext: Seite „{context.SelectedPage.Name}“";

			if (context.SelectedProjectFolder != null)
				return $"Auswahlkontext: Projektordner „{context.SelectedProjectFolder.Name}“";

			return "Auswahlkontext: gesamtes Projekt";
		}

		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			ValidateInput();
		}

		private bool ValidateInput()
		{
			// Clears earlier messages first, so a corrected field does not keep showing its old
			// error.
			messageStore?.Clear();

			bool isValid = true;
			if (string.IsNullOrWhiteSpace(Model.SearchText))
			{
				messageStore?.Add(() => Model.SearchText, "Bitte einen Suchtext angeben.");
				isValid = false;
			}

			showValidationSummary = !isValid;
			// Tells the form to re-render its validation messages. This is needed both on submit
			// and when StartProcessingAsync is reached from the automatic first run.
			editContext?.NotifyValidationStateChanged();
			return isValid;
		}

		private async Task HandleFormSubmitAsync(EditContext _)
		{
			// Ignores a second submit while a run is still in progress.
			if (Model.IsBusy)
				return;

			await StartProcessingAsync();
		}

		private async Task StartProcessingAsync()
		{
			if (!ValidateInput())
				return;

			// History and options are saved before the run, so they persist even if the run fails
			// or is cancelled.
			addHistoryItem(searchTextHistoryItems, Model.SearchText);
			addHistoryItem(replaceTextHistoryItems, Model.ReplaceText);
			persistValues();

			Model.IsBusy = true;
			Model.IsCancelRequested = false;
			Model.ErrorMessage = string.Empty;
			showValidationSummary = false;
			focusedRowDataItem = null;

			// Each run gets a new token source. RequestCancelAsync and DisposeAsync cancel
			// whichever source is current.
			_processingCts?.Dispose();
			_processingCts = new CancellationTokenSource();
			// Re-renders so the busy state shows before the background work starts.
			await InvokeAsync(StateHasChanged);

			try
			{
				var executionContext = resolveExecutionContext();

				var request = createExecutionRequest();
				// Runs on the thread pool so the UI stays responsive. Every mode other than Search
				// runs a replace. The token is passed both to Task.Run and to the helper.
				var executionResult = await Task.Run(() =>
					Mode switch
					{
						SearchAndReplaceComponentMode.Search => SearchAndReplaceExecutionHelper.ExecuteSearch(executionContext, request, _processingCts.Token),
						_ => SearchAndReplaceExecutionHelper.ExecuteReplace(executionContext, request, _processingCts.Token)
					}, _processingCts.Token);

				Model.Results = executionResult.Items;
				// ORed in, so one earlier replace in this session still asks for a rebuild after a
				// later run changes nothing.
				Model.DidReplaceSomething = Model.DidReplaceSomething || executionResult.ChangedItemCount > 0;
				Model.TotalReplacedOccurrences = executionResult.TotalReplacedOccurrences;
				Model.WantBuildAfterClose = Mode == SearchAndReplaceComponentMode.Replace && Model.DidReplaceSomething;

				// Saves a copy to the static list for the next dialog of the same mode.
				if (Mode == SearchAndReplaceComponentMode.Search)
					_lastSearchResults = executionResult.Items.ToList();
				else
					_lastReplaceResults = executionResult.Items.ToList();

				updateSummaryFromExecutionResult(executionResult);
				await InvokeAsync(StateHasChanged);
				await focusFirstResultIfAvailable();
			}
			catch (OperationCanceledException)
			{
				// Clears nothing else, so the results of the previous run stay in place.
				Model.ResultSummary = "Ausführung abgebrochen.";
			}
			catch (Exception ex)
			{
				// Any other failure, including an enum parse error in createExecutionRequest, is
				// shown as an error message instead of being thrown.
				Model.ErrorMessage = ex.GetMessageIntelligent();
			}
			finally
			{
				Model.IsBusy = false;
				Model.IsCancelRequested = false;
				await InvokeAsync(StateHasChanged);
			}
		}

		private SearchAndReplaceExecutionRequest createExecutionRequest()
		{
			return new SearchAndReplaceExecutionRequest
			{
				SearchText = Model.SearchText.Trim(),
				ReplaceText = Model.ReplaceText,
				SearchIn = Enum.Parse<SearchAndReplaceScope>(Model.SearchIn, true),
				SearchWhat = Enum.Parse<SearchAndReplaceTarget>(Model.SearchWhat, true),
				MatchMode = Enum.Parse<SearchAndReplaceMatchMode>(Model.MatchMode, true),
				SearchCaseSensitive = Model.SearchCaseSensitive,
				SearchWholeWords = Model.SearchWholeWords,
				SearchMoreFields = Model.SearchMoreFields
			};
		}

		private async Task focusFirstResultIfAvailable()
		{
			// With no grid or no results, the focus is cleared so that Goto is disabled.
			if (grid == null || Model.Results.Count <= 0)
			{
				focusedRowDataItem = null;
				return;
			}

			focusedRowDataItem = Model.Results[0];
			await grid.SetFocusedDataItemAsync(focusedRowDataItem);
		}

		private void updateSummaryFromExecutionResult(SearchAndReplaceExecutionResult executionResult)
		{
			// In Search mode the count is the number of result rows. In Replace mode it is the
			// number of changed items and of occurrences. For example, 3 items and 7 occurrences
			// give "3 Elemente geändert, 7 Ersetzungen durchgeführt."
			Model.ResultSummary = Mode switch
			{
				SearchAndReplaceComponentMode.Search => executionResult.Items.Count switch
				{
					0 => "Keine Treffer gefunden.",
					1 => "1 Treffer gefunden.",
					_ => $"{executionResult.Items.Count} Treffer gefunden."
				},
				_ => executionResult.ChangedItemCount switch
				{
					0 => "Keine Änderungen durchgeführt.",
					1 => $"1 Element geändert, {executionResult.TotalReplacedOccurrences} Ersetzungen durchgeführt.",
					_ => $"{executionResult.ChangedItemCount} Elemente geändert, {executionResult.TotalReplacedOccurrences} Ersetzungen durchgeführt."
				}
			};
		}

		private void updateSummaryFromCurrentResults()
		{
			// Used when the dialog opens, to describe results carried over from the static lists.
			// With none, the summary stays empty.
			if (Model.Results.Count <= 0)
			{
				Model.ResultSummary = string.Empty;
				return;
			}

			Model.ResultSummary = Mode == SearchAndReplaceComponentMode.Search
				? $"Letzte Treffer aus diesem Anwendungslauf: {Model.Results.Count}."
				: $"Letzte Ersetzung aus diesem Anwendungslauf: {Model.Results.Count} Trefferzeilen.";
		}

		private string GetTitle()
		{
			return Mode == SearchAndReplaceComponentMode.Search
				? "Suchen"
				: "Suchen und ersetzen";
		}

		private string GetPrimaryActionText()
		{
			return Mode == SearchAndReplaceComponentMode.Search
				? Resources.Str_UITools_SearchButtonSearchText
				: Resources.Str_UITools_SearchButtonSearchTextReplace;
		}

		private string GetVisiblePrimaryActionText()
		{
			return NormalizeMnemonicText(GetPrimaryActionText());
		}

		private string GetBusyText()
		{
			if (Model.IsCancelRequested)
				return CancellingProgressText;

			return Mode == SearchAndReplaceComponentMode.Search
				? "Suche läuft..."
				: "Ersetzen läuft...";
		}

		private static string NormalizeMnemonicText(string text)
		{
			// Removes mnemonic markers while keeping literal ampersands. "&&" is swapped for a NUL
			// placeholder, single "&" signs are removed, and the placeholder is turned back into
			// "&". For example, "Such&en && Ersetzen" becomes "Suchen & Ersetzen".
			return text
				.Replace("&&", "\0", StringComparison.Ordinal)
				.Replace("&", string.Empty, StringComparison.Ordinal)
				.Replace("\0", "&", StringComparison.Ordinal);
		}

		private void OnFocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// A non-result row gives null, which disables Goto through CanGoto.
			focusedRowDataItem = e.DataItem as SearchAndReplaceResultItem;
			InvokeAsync(StateHasChanged);
		}

		private async Task OnRowDoubleClick(GridRowClickEventArgs e)
		{
			object? dataItem = e.Grid.GetDataItem(e.VisibleIndex);
			if (dataItem is not SearchAndReplaceResultItem resultItem)
				return;

			// The row is focused before GotoAsync runs, because GotoAsync reads
			// focusedRowDataItem.
			await e.Grid.SetFocusedDataItemAsync(resultItem);
			focusedRowDataItem = resultItem;

			await GotoAsync();
		}

		private async Task GotoAsync()
		{
			if (focusedRowDataItem == null)
				return;

			// Fills the shared result with the target page and article and the replace totals, so
			// the caller can navigate and know what changed.
			results.WantGoto = true;
			results.PageId = focusedRowDataItem.PageId;
			results.ArticleId = focusedRowDataItem.ArticleId;
			results.DidReplaceSomething = Model.DidReplaceSomething;
			results.TotalReplacedOccurrences = Model.TotalReplacedOccurrences;
			// Set before closing, so that OnPopupClosed and DisposeAsync do not also cancel the
			// modal.
			didOkOrCancel = true;

			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
			// Queued only after the modal has closed.
			queueBuildAfterCloseIfRequired();
		}

		private async Task RequestCancelAsync()
		{
			// Does nothing when no run has started or a cancel is already pending, so a repeated
			// close attempt does not cancel twice.
			if (_processingCts == null || Model.IsCancelRequested)
				return;

			// The flag is set and rendered first, so the cancelling text appears while the
			// background work is still winding down.
			Model.IsCancelRequested = true;
			await InvokeAsync(StateHasChanged);
			await _processingCts.CancelAsync();
		}

		private async Task HidePopupCancelAsync()
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
			queueBuildAfterCloseIfRequired();
		}

		private void queueBuildAfterCloseIfRequired()
		{
			// A rebuild is queued only after a replace that changed something, and only once per
			// dialog.
			if (didTriggerRebuildAfterReplace || !Model.WantBuildAfterClose)
				return;

			didTriggerRebuildAfterReplace = true;

			// Runs later on the idle queue. It marks the command state as dirty and then runs the
			// current-page build only if that command is enabled.
			MainHost.Instance.IdleQueueProcessor.Add(
				"Search and replace: build current page after close",
				() =>
				{
					UICommandRoutingEngine.Current.NotifyStateDirty();
					UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
				});
		}

		private Task OnPopupClosing(PopupClosingEventArgs e)
		{
			// A user close such as Escape or the close button is blocked while a run is busy and
			// becomes a cancel request instead. Closing through the API always goes through.
			if (e.CloseReason != PopupCloseReason.ApiCall && Model.IsBusy)
			{
				e.Cancel = true;
				// The closing handler returns at once, so the cancel request is started separately
				// and marshalled back to the renderer through InvokeAsync.
				BlazorFireAndForgetTaskRunner.Run("SearchAndReplaceComponent.RequestCancelAsync", async _ =>
				{
					await InvokeAsync(RequestCancelAsync);
				});
			}

			return Task.CompletedTask;
		}

		private async Task OnPopupClosed()
		{
			// A close that did not come through Goto or cancel still goes through the cancel path,
			// so that the modal result and any rebuild are handled.
			if (!didOkOrCancel)
				await HidePopupCancelAsync();
		}

		public async ValueTask DisposeAsync()
		{
			// Stops a run that is still going before its token source is disposed.
			if (_processingCts != null)
			{
				try
				{
					await _processingCts.CancelAsync();
				}
				catch
				{
					// ignore dispose race
				}

				_processingCts.Dispose();
			}

			// If the component goes away without Goto or cancel having run, the modal is cancelled
			// and any pending rebuild is queued.
			if (!didOkOrCancel)
				await HidePopupCancelAsync();
		}
	}
}
