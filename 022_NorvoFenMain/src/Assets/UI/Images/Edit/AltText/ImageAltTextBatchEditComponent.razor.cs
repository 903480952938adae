/*
 * Lets the user edit the alt texts of a batch of image assets in one language inside a modal
 * dialog. Initialization collects the project folder languages, builds one row per distinct
 * positive image id and loads each row's alt text for the selected language. Switching the
 * language reloads every row from the assets. Saving writes only checked rows whose text changed,
 * each under an edit access check, and closes the modal with the applied ids only if no row
 * failed. OnPopupClosed and DisposeAsync cancel the modal only when save or cancel has not already
 * closed it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using Microsoft.Web.WebView2.Core;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Reporting;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Results;
using Zeta.VoyagerLibrary.Core.WinForms;
using Zeta.VoyagerLibrary.Core.WinForms.Base;
using Zeta.VoyagerLibrary.Core.WinForms.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Printing;
using Zeta.VoyagerLibrary.Core.WinForms.Scanner;
using NorvoFen.BackendRuntime;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Dialogs;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Domain;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.WindowHosting.Requests;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.InputOutput;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Rendering.Processings;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Causes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Causes.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Folders;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Maps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Maps.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring; 
using System.Security.Policy;
using System.Windows.Forms;
using DevExpress.Blazor;

namespace NorvoFen.Main.Assets.UI.Images.Edit.AltText;

#pragma warning disable CS4014

public sealed partial class ImageAltTextBatchEditComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Case-insensitive, so "DE" and "de" from different folders collapse into one entry and sort
	/// together.
	/// </summary>
	private static readonly StringComparer LanguageComparer = StringComparer.OrdinalIgnoreCase;
	[CascadingParameter] private Blazored.Modal.BlazoredModalInstance BlazoredModal { get; set; }
	[Parameter] public ImageAltTextBatchEditComponentInformation Information { get; set; } = new();

	private List<string> languageList = new();
	private readonly List<BatchItemState> items = new();
	/// <summary>
	/// Set before the modal is closed by save or cancel, so later popup-close or dispose calls
	/// don't cancel it again and SaveAsync skips re-rendering a closed component.
	/// </summary>
	private bool didCloseOrCancel;
	private bool initialized;
	private bool isSaving;
	private bool lastOperationSucceeded = true;
	private string selectedLanguage = string.Empty;
	private string statusMessage = string.Empty;

	private IReadOnlyList<string> LanguageList => languageList;
	private IReadOnlyList<BatchItemState> Items => items;
	private bool IsSaving => isSaving;
	private string StatusMessage => statusMessage;
	private bool LastOperationSucceeded => lastOperationSucceeded;
	private int ItemCount => items.Count;
	/// <summary>
	/// Counts only rows that will actually be written: checked, backed by a loaded asset, and with
	/// trimmed text differing from the loaded text.
	/// </summary>
	private int ChangedCount => items.Count(item => item.Apply && item.ImageAsset is not null && item.HasChanged);
	/// <summary>
	/// True even when nothing changed; SaveAsync then writes nothing and closes with an empty id
	/// list.
	/// </summary>
	private bool CanSave => !isSaving && items.Any(item => item.Apply && item.ImageAsset is not null);
	private string FooterText => isSaving ? "Alt-Texte werden gespeichert..." : (ChangedCount == 1 ? "1 Änderung" : $"{ChangedCount} Änderungen");

	private string SelectedLanguage
	{
		get => selectedLanguage;
		set
		{
			// Blank or unknown values fall back to the first language, and the comparison ignores
			// case, so picking "DE" while "de" is current keeps the pending edits.
			var normalized = NormalizeLanguage(value);
			if (string.Equals(selectedLanguage, normalized, StringComparison.OrdinalIgnoreCase)) {
				return;
			}
			selectedLanguage = normalized;
			// Overwrites AltText of every row, so unsaved edits made in the previous language are
			// discarded.
			LoadAltTextsForSelectedLanguage();
		}
	}

	protected override Task OnInitializedAsync()
	{
		if (!initialized) {
			initialized = true;
			InitializeLanguages();
			InitializeItems();
			LoadAltTextsForSelectedLanguage();
		}

		return base.OnInitializedAsync();
	}

	private void InitializeLanguages()
	{
		// For example, folder languages "en", " DE" and "de" are trimmed, deduplicated ignoring
		// case (the first spelling wins) and sorted into "DE", "en", and "DE" becomes the
		// selection.
		var projectFolders = MainHost.Instance.Project.PageManager.GetAllProjectFolders();
		languageList = projectFolders
			.Select(projectFolder => projectFolder.Language2)
			.Where(language => !string.IsNullOrWhiteSpace(language))
			.Select(language => language.Trim())
			.Distinct(LanguageComparer)
			.OrderBy(language => language, LanguageComparer)
			.ToList();

		// Falls back to "de" so the list and selectedLanguage are never empty.
		if (languageList.Count <= 0) {
			languageList.Add("de");
		}

		selectedLanguage = languageList[0];
	}

	private void InitializeItems()
	{
		items.Clear();

		// Drops non-positive ids and collapses duplicates so each asset gets exactly one row.
		var ids = Information.ImageAssetIds
			.Where(id => id > 0)
			.Distinct()
			.ToList();
		foreach (var id in ids)
		{
			var asset = MainHost.Instance.Project.AssetManager.GetImageAssetByID(id);
			string fileName;
			if (asset is not null) {
				// Tries the output file name without prefix, then the asset name, then the file
				// name of the asset path; a blank result becomes "Bild {id}" below.
				fileName = asset.GetVisualOutputFileNameWithoutPrefix() ?? asset.Name ?? Path.GetFileName(asset.GetFilePath() ?? string.Empty);
			} else {
				fileName = $"Bild {id}";
			}

			// Rows whose asset was not found start unchecked and are skipped by saving and by
			// ChangedCount.
			items.Add(new BatchItemState {
				ImageAssetId = id,
				ImageAsset = asset,
				FileName = string.IsNullOrWhiteSpace(fileName) ? $"Bild {id}" : fileName,
				PreviewUrl = BuildPreviewUrl(asset),
				Apply = asset is not null
			});
		}
	}

	private void LoadAltTextsForSelectedLanguage()
	{
		foreach (var item in items) {
			if (item.ImageAsset is null) {
				item.OriginalAltText = string.Empty;
				item.AltText = string.Empty;
				continue;
			}

			// Stored trimmed so HasChanged compares like with like right after loading.
			item.OriginalAltText = ReadLanguageSpecificAltText(item.ImageAsset, selectedLanguage).Trim();
			item.AltText = item.OriginalAltText;
			item.StatusMessage = string.Empty;
		}

		lastOperationSucceeded = true;
		statusMessage = string.Empty;
	}

	private async Task SaveAsync()
	{
		if (!CanSave) {
			return;
		}

		isSaving = true;
		lastOperationSucceeded = true;
		statusMessage = string.Empty;

		var appliedIds = new List<int>();
		var failedCount = 0;

		// Renders the saving state before the loop stores the assets.
		await InvokeAsync(StateHasChanged);
		try {
			// Each changed row has its own try block, so one failure does not stop the rest, and
			// rows stored before a failure stay stored.
			foreach (var item in items.Where(item => item.Apply && item.ImageAsset is not null)) {
				item.StatusMessage = string.Empty;
				if (!item.HasChanged) {
					continue;
				}

				try {
					// The disposable from Check wraps both the alt text change and the store; if
					// Check itself throws, the row counts as failed with that message.
					using (MainHost.Instance.Project.AccessControlCentral.Check(NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.AccessOperation.Edit, item.ImageAsset)) {
						item.ImageAsset.SetDynamicAltText(selectedLanguage, item.AltText.Trim());
						item.ImageAsset.Store(StoreInformation.All);
					}

					appliedIds.Add(item.ImageAssetId);
				} catch (Exception exception) {
					failedCount++;
					item.StatusMessage = exception.GetMessageIntelligent();
				}
			}

			// With any failure the modal stays open with per-row messages; OriginalAltText is not
			// updated after a successful store, so a retry writes those rows again too.
			if (failedCount > 0) {
				lastOperationSucceeded = false;
				statusMessage = failedCount == 1
					? "1 Alt-Text konnte nicht gespeichert werden."
					: $"{failedCount} Alt-Texte konnten nicht gespeichert werden.";
			} else {
				// Set before CloseAsync so the finally block and later disposal leave the closed
				// modal alone.
				didCloseOrCancel = true;
				// FailedCount is always zero on this path.
				await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(new ImageAltTextBatchEditComponentResult {
					AppliedImageAssetIds = appliedIds,
					AppliedCount = appliedIds.Count,
					FailedCount = failedCount,
					Language = selectedLanguage
				}));
			}
		} catch (Exception exception) {
			lastOperationSucceeded = false;
			statusMessage = exception.GetMessageIntelligent();
		} finally {
			// Reset on every path so the save button is enabled again after failures or
			// exceptions.
			isSaving = false;
			if (!didCloseOrCancel) {
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// Returns an empty string when the asset is missing, has no path or its file does not exist on
	/// disk; otherwise returns a URL from the preview web server.
	/// </summary>
	private static string BuildPreviewUrl(WebImageAsset? imageAsset)
	{
		var filePath = imageAsset?.GetFilePath();
		if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath)) {
			return string.Empty;
		}

		return MainHost.Instance.PreviewWebServer.MakeGetFileUrl(filePath);
	}

	/// <summary>
	/// Returns the list's own spelling of a match, e.g. " EN " becomes "en" when the list holds
	/// "en".
	/// </summary>
	private string NormalizeLanguage(string? language)
	{
		var trimmed = language?.Trim();
		if (!string.IsNullOrWhiteSpace(trimmed) && languageList.Any(existing => existing.Equals(trimmed, StringComparison.OrdinalIgnoreCase))) {
			return languageList.First(existing => existing.Equals(trimmed, StringComparison.OrdinalIgnoreCase));
		}

		return languageList.FirstOrDefault() ?? "de";
	}

	/// <summary>
	/// Reads key "AltText-" plus the code, e.g. "AltText-en"; only for "de" does a missing key fall
	/// back to the plain "AltText" setting, and other languages without a key read as empty.
	/// </summary>
	private static string ReadLanguageSpecificAltText(WebImageAsset asset, string languageCode)
	{
		var normalized = languageCode?.Trim() ?? string.Empty;
		if (string.IsNullOrEmpty(normalized)) {
			return string.Empty;
		}

		var languageKey = "AltText-" + normalized;
		if (asset.DynamicSettings.ContainsKey(languageKey)) {
			return asset.DynamicSettings[languageKey] ?? string.Empty;
		}

		if (!normalized.Equals("de", StringComparison.OrdinalIgnoreCase)) {
			return string.Empty;
		}

		return asset.DynamicSettings["AltText"] ?? string.Empty;
	}

	private static string FormatImageCount(int count) => count == 1 ? "1 Bild" : $"{count} Bilder";

	/// <summary>
	/// Placeholder shown when the loaded alt text is blank.
	/// </summary>
	private static string GetExistingText(BatchItemState item)
	{
		return string.IsNullOrWhiteSpace(item.OriginalAltText) ? "Kein Alt-Text vorhanden." : item.OriginalAltText;
	}

	private async Task HidePopupCancel()
	{
		// Set before cancelling so OnPopupClosed and DisposeAsync don't cancel a second time.
		didCloseOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Closing the popup without saving or cancelling is treated as a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didCloseOrCancel) {
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Disposal without a prior close still cancels the modal.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didCloseOrCancel) {
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Per-image row state; identity, name and preview are fixed at construction, while the texts
	/// are reloaded per language.
	/// </summary>
	private sealed class BatchItemState
	{
		public int ImageAssetId { get; init; }
		public WebImageAsset? ImageAsset { get; init; }
		public string FileName { get; init; } = string.Empty;
		public string PreviewUrl { get; init; } = string.Empty;
		public string OriginalAltText { get; set; } = string.Empty;
		public string AltText { get; set; } = string.Empty;
		public bool Apply { get; set; }
		public string StatusMessage { get; set; } = string.Empty;
		/// <summary>
		/// Ignores surrounding whitespace but not case: "Tree " against "Tree" is unchanged, while
		/// "tree" against "Tree" counts as changed.
		/// </summary>
		public bool HasChanged => !string.Equals(OriginalAltText.Trim(), AltText.Trim(), StringComparison.Ordinal);
	}
}
