/*
 * Shows a modal dialog where the user filters a list of Google web fonts, picks one, sees a live
 * preview of it and confirms or cancels. The initial selection and the font list come from
 * Information, and the result goes back through BlazoredModal. A preview reads the font's local
 * TTF file, turns it into a base64 data URL and registers it in the browser through a JS module.
 * Preview updates are debounced and versioned, so only the most recent selection is shown. Two
 * caches keep the same file from being read or registered twice per dialog.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.Fonts;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect.Modal;
public sealed partial class BlazorWebFontsSelectionComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Imported once, on the first render; its ensureWebFontLoaded function registers each preview
	/// font.
	/// </summary>
	private const string JsModulePath = "./js/blazor-webfonts-dialog.js";
	private const string PreviewFallbackFont = "\"Segoe UI\", Arial, sans-serif";
	private const string PreviewLoadingText = "Vorschau wird geladen…";
	private const string PreviewOfflineMissingText = "Vorschau nicht im lokalen Cache vorhanden.";
	private const int SelectedPreviewDebounceMilliseconds = 350;
	/// <summary>
	/// With 8 retries and a 250 ms delay, GetFontDataUrlAsync looks for the file up to 9 times and
	/// waits up to 8 × 250 = 2000 ms before giving up.
	/// </summary>
	private const int SelectedPreviewRetryCount = 8;
	private const int RetryDelayMilliseconds = 250;

	/// <summary>
	/// Maps a font file URL, ignoring case, to its base64 data URL, so each file is read only once
	/// per dialog instance.
	/// </summary>
	private readonly Dictionary<string, string> fontDataUrlCache = new(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Hash keys of fonts already registered in JS; a hit lets EnsurePreviewFontAvailableAsync skip
	/// both reading and registering.
	/// </summary>
	private readonly HashSet<string> loadedPreviewKeys = new(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Lifetime token, cancelled in DisposeAsync; each preview token is linked to it.
	/// </summary>
	private readonly CancellationTokenSource cts = new();

	private IJSObjectReference? module;

	private string filterText = string.Empty;
	private List<GoogleFontModel> filteredFonts = [];
	private GoogleFontModel? selectedFont;
	private GoogleFontModel? previewFont;
	/// <summary>
	/// Makes sure the initial selection from Information is applied only on the first parameter
	/// set, so later updates keep the user's choice.
	/// </summary>
	private bool didInitiallyFill = false;
	private bool didCloseOrCancel = false;
	private bool isPreviewLoading;
	private string? selectedPreviewStatus;
	/// <summary>
	/// Incremented for each queued preview; a background load applies its result only if its
	/// version is still the latest.
	/// </summary>
	private int previewUpdateVersion;
	private CancellationTokenSource previewUpdateCts = new();
	private bool isDialogOpening = true; //Um einen Lade-Spinner beim Öffnen und Schließen des Dialogs anzuzeigen
	/// <summary>
	/// Only the two "-close-start" values make isDialogBusy true; the other values record progress
	/// or the name of an exception type.
	/// </summary>
	private string closeStage = "idle";


	[CascadingParameter]
	BlazoredModalInstance? BlazoredModal { get; set; }
	
	[Parameter]
	public BlazorWebFontsSelectionComponentInformation Information { get; set; } = new();
	
	private IReadOnlyList<GoogleFontModel> FilteredFonts => filteredFonts;

	private GoogleFontModel? PreviewFont => previewFont;

	private string DialogBusyText => isDialogOpening ? "Schriftarten werden vorbereitet…" : "Dialog wird geschlossen…";

	private bool isDialogBusy => isDialogOpening || closeStage is "ok-close-start" or "cancel-close-start";

	/// <summary>
	/// Example: with 1200 fonts and 35 matching the filter, this gives "35 von 1200 Schriftarten";
	/// with no filter it gives "1200 Schriftarten".
	/// </summary>
	private string CountText
	{
		get
		{
			int all = Information.AvailableFonts.Count;
			int shown = FilteredFonts.Count;

			return shown == all
				? $"{shown} Schriftarten"
				: $"{shown} von {all} Schriftarten";
		}
	}

	/// <summary>
	/// Puts the hashed preview family first and system fonts after it, so text shows in a fallback
	/// font until JS has registered the preview.
	/// </summary>
	private string PreviewFontStyle
	{
		get
		{
			return previewFont is null
				? string.Empty
				: "font-family: " + BuildPreviewFontStack(previewFont) + ";";
		}
	}


	protected override Task OnParametersSetAsync()
	{
		if (didInitiallyFill == false)
		{
			didInitiallyFill = true;

			if (String.IsNullOrWhiteSpace(Information.InitiallySelectedFamily) == false)
			{
				// Matching ignores case; if no family matches, selectedFont stays null.
				selectedFont = Information.AvailableFonts.FirstOrDefault(font =>
					font.Family.EqualsNoCase(Information.InitiallySelectedFamily));
			}
		}

		// Runs on every parameter set, so the list follows AvailableFonts.
		ApplyFilter();

		return base.OnParametersSetAsync();
	}


	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			module = await JSRuntime.InvokeAsync<IJSObjectReference>(
				"import",
				cts.Token,
				JsModulePath);

			// The module null check in QueueSelectedPreviewUpdateAsync only showed the loading
			// text before this point, so the initial selection is queued again here with no
			// debounce.
			await QueueSelectedPreviewUpdateAsync(immediate: true);

			isDialogOpening = false; // Jetzt irgendwann das Laden-Anzeigen des Modals ausblenden
			await InvokeAsync(StateHasChanged);
		}
	}


	private void ApplyFilter()
	{
		var allFonts = Information.AvailableFonts;
		// A filter that is null or only whitespace shows every font.
		var filter = filterText?.Trim();

		filteredFonts = String.IsNullOrWhiteSpace(filter)
			? allFonts.ToList()
			: allFonts.Where(font => font.Family.ContainsNoCase(filter)).ToList();
	}


	private void HandleFilterInput(ChangeEventArgs args)
	{
		filterText = args.Value?.ToString() ?? String.Empty;
		ApplyFilter();
	}


	private bool IsSelected(GoogleFontModel font)
	{
		var selected = selectedFont;

		return selected is not null && selected.Family.EqualsNoCase(font.Family);
	}


	/// <summary>
	/// Example: category "serif" with 3 subsets gives "serif • 3 Subsets"; 1 subset gives "1
	/// Subset"; with neither it gives "Google Webfont".
	/// </summary>
	private string GetPreviewMetaText()
	{
		if (previewFont is null)
		{
			return String.Empty;
		}

		var parts = new List<string>();

		if (String.IsNullOrWhiteSpace(previewFont.Category) == false)
		{
			parts.Add(previewFont.Category!);
		}

		var subsetCount = previewFont.Subsets?.Length ?? 0;

		if (subsetCount > 0)
		{
			parts.Add($"{subsetCount} Subset{(subsetCount == 1 ? String.Empty : "s")}");
		}

		return parts.Count == 0
			? "Google Webfont"
			: String.Join(" • ", parts);
	}
	
	private void OpenTooManyFontsInfo()
	{
		MainHost.Instance.ExecuteOnlineCommand("WarningTooManyWebFonts", null);
	}
	

	private async Task SelectFontAsync(GoogleFontModel font)
	{
		var selected = selectedFont;

		// Clicking the font that is already previewed and fully loaded does nothing, so no reload
		// starts.
		if (selected is not null
			&& selected.Family.EqualsNoCase(font.Family)
			&& previewFont is not null
			&& previewFont.Family.EqualsNoCase(font.Family)
			&& isPreviewLoading == false)
		{
			return;
		}

		selectedFont = font;
		// Not immediate: after a quick run of clicks, only the last one loads, 350 ms after it.
		await QueueSelectedPreviewUpdateAsync(immediate: false);
	}


	/// <summary>
	/// Sets the selection and closes with an OK result at once, without waiting for a preview.
	/// </summary>
	private async Task ConfirmFontAsync(GoogleFontModel font)
	{
		selectedFont = font;

		await HidePopupOK();
	}

	
	private async Task QueueSelectedPreviewUpdateAsync(bool immediate)
	{
		// Cancels any pending load before every branch, so a stale load cannot overwrite the state
		// set below.
		ReplacePreviewUpdateToken();

		if (selectedFont is null)
		{
			previewFont = null;
			isPreviewLoading = false;
			selectedPreviewStatus = null;

			await InvokeAsync(StateHasChanged);

			return;
		}

		if (Information.WantPreview == false)
		{
			previewFont = selectedFont;
			isPreviewLoading = false;
			selectedPreviewStatus = null;

			await InvokeAsync(StateHasChanged);

			return;
		}

		if (module is null)
		{
			isPreviewLoading = true;
			selectedPreviewStatus = PreviewLoadingText;

			await InvokeAsync(StateHasChanged);

			return;
		}

		var targetFont = selectedFont;
		// Captured here and compared once the load finishes.
		var version = Interlocked.Increment(ref previewUpdateVersion);
		var delay = immediate ? TimeSpan.Zero : TimeSpan.FromMilliseconds(SelectedPreviewDebounceMilliseconds);
		var token = previewUpdateCts.Token;

		isPreviewLoading = true;
		selectedPreviewStatus = PreviewLoadingText;

		// Die UI sofort aktualisieren. Die Auswahl bleibt bestehen, während rechts die Ladeanzeige läuft.
		await InvokeAsync(StateHasChanged);

		// Runs as fire-and-forget: the method returns once the loading state is shown, while this
		// task waits, loads and applies its result through InvokeAsync.
		_ = Task.Run(async () =>
		{
			try
			{
				if (delay > TimeSpan.Zero)
				{
					await Task.Delay(delay, token);
				}

				var fontReady = await EnsurePreviewFontAvailableAsync(targetFont, SelectedPreviewRetryCount, token);

				// A newer selection has raised the version or cancelled the token, so this result
				// is dropped.
				if (token.IsCancellationRequested || version != previewUpdateVersion)
				{
					return;
				}

				previewFont = targetFont;
				isPreviewLoading = false;
				// If the font is not ready, the loading text stays when online; offline, the
				// status says the file is missing from the local cache.
				selectedPreviewStatus = fontReady
					? null
					: Information.IsOnline
						? PreviewLoadingText
						: PreviewOfflineMissingText;

				await InvokeAsync(StateHasChanged);
			}
			catch (OperationCanceledException)
			{
				// Eine neue Auswahl ist eingetroffen. Der alte Ladevorgang wird ersetzt.
			}
			catch (Exception ex)
			{
				if (token.IsCancellationRequested || version != previewUpdateVersion)
				{
					return;
				}

				// Other failures still switch to the font, with a status that names the exception
				// type.
				previewFont = targetFont;
				isPreviewLoading = false;
				selectedPreviewStatus = "Vorschau konnte nicht geladen werden (" + ex.GetType().Name + ").";

				await InvokeAsync(StateHasChanged);
			}
		}, token);
	}


	/// <summary>
	/// Cancels the current token, then disposes it and creates a new one linked to cts, so
	/// disposing the component also cancels the current preview. Any exception from Cancel is
	/// ignored, so the replacement always happens.
	/// </summary>
	private void ReplacePreviewUpdateToken()
	{
		try
		{
			previewUpdateCts.Cancel();
		}
		catch
		{
		}

		previewUpdateCts.Dispose();
		previewUpdateCts = CancellationTokenSource.CreateLinkedTokenSource(cts.Token);
	}
	
	
	/// <summary>
	/// Returns true only once the font is registered in JS under its preview key.
	/// </summary>
	private async Task<bool> EnsurePreviewFontAvailableAsync(GoogleFontModel font, int maxRetryCount, CancellationToken token)
	{
		if (Information.WantPreview == false || module is null)
		{
			return false;
		}

		var previewKey = GetPreviewKey(font);

		if (loadedPreviewKeys.Contains(previewKey))
		{
			return true;
		}

		var dataUrl = await GetFontDataUrlAsync(font, maxRetryCount, token);

		if (String.IsNullOrWhiteSpace(dataUrl))
		{
			return false;
		}

		// Once JS has the key, CSS family and data URL, the key is recorded so later selections of
		// this font return early.
		await module.InvokeVoidAsync("ensureWebFontLoaded", token, new WebFontRegistrationEntry
		{
			Key = previewKey,
			CssFamily = GetPreviewCssFamily(font),
			DataUrl = dataUrl
		});

		loadedPreviewKeys.Add(previewKey);

		return true;
	}


	private async Task<string?> GetFontDataUrlAsync(GoogleFontModel font, int maxRetryCount, CancellationToken token)
	{
		// The regular variant's URL is the cache key; a font without one gets no preview.
		var url = font.GetRegularFile()?.File;

		if (String.IsNullOrWhiteSpace(url))
		{
			return null;
		}

		if (fontDataUrlCache.TryGetValue(url, out var cached))
		{
			return cached;
		}

		FileInfo? file = null;

		// Runs maxRetryCount + 1 attempts; Refresh makes Exists reflect the disk as it is now and
		// not a cached state.
		for (int attempt = 0; attempt <= maxRetryCount; attempt++)
		{
			if (token.IsCancellationRequested)
			{
				return null;
			}

			file = WebFontsGuiController.Instance.GetRawTtfFontFile(font);
			file?.Refresh();

			if (file is not null && file.Exists)
			{
				break;
			}

			if (attempt >= maxRetryCount)
			{
				return null;
			}

			await Task.Delay(RetryDelayMilliseconds, token);
		}

		if (file is null || file.Exists == false)
		{
			return null;
		}

		var bytes = await File.ReadAllBytesAsync(file.FullName, token);
		// Embeds the whole TTF, which grows by about 4/3: a 120,000-byte file becomes 160,000
		// base64 characters.
		var dataUrl = "data:font/ttf;base64," + Convert.ToBase64String(bytes);

		fontDataUrlCache[url] = dataUrl;

		return dataUrl;
	}


	private string BuildPreviewFontStack(GoogleFontModel font)
	{
		return $"'{GetPreviewCssFamily(font)}', \"Segoe UI\", Arial, sans-serif";
	}


	/// <summary>
	/// JS registration and PreviewFontStyle must both use this name, or the preview stays in the
	/// fallback font.
	/// </summary>
	private static string GetPreviewCssFamily(GoogleFontModel font)
	{
		return "zp-webfont-preview-" + GetPreviewKey(font);
	}


	private static string GetPreviewKey(GoogleFontModel font)
	{
		// Uses the regular file URL, else the family name. SHA-1 gives 40 lowercase hex
		// characters. With both null, a new GUID makes the key different on each call.
		var stableName = font.GetRegularFile()?.File ?? font.Family ?? Guid.NewGuid().ToString("N");
		var bytes = SHA1.HashData(Encoding.UTF8.GetBytes(stableName));

		return Convert.ToHexString(bytes).ToLowerInvariant();
	}


	private async Task HidePopupOK()
	{
		// Without a selection, this only records the stage, and the dialog stays open.
		if (selectedFont is null)
		{
			closeStage = "ok-without-selection";
			await InvokeAsync(StateHasChanged);
			return;
		}

		try
		{
			closeStage = "ok-close-start";
			await InvokeAsync(StateHasChanged);

			// Set before closing, so OnPopupClosed and DisposeAsync do not cancel a second time.
			didCloseOrCancel = true;

			await BlazoredModal.CloseAsync(
				ModalResult.Ok<BlazorWebFontsSelectionComponentResult>(
					new BlazorWebFontsSelectionComponentResult()
					{
						SelectedFont = selectedFont
					}
				)
			);

			closeStage = "ok-close-finished";
			await InvokeAsync(StateHasChanged);
		}
		catch (Exception ex)
		{
			// Records the exception type for display, then rethrows.
			closeStage = "ok-close-error:" + ex.GetType().Name;
			await InvokeAsync(StateHasChanged);

			throw;
		}
	}


	private async Task HidePopupCancel()
	{
		try
		{
			closeStage = "cancel-close-start";
			await InvokeAsync(StateHasChanged);

			didCloseOrCancel = true;

			await BlazoredModal.SafeCancelAsync();

			closeStage = "cancel-close-finished";
			await InvokeAsync(StateHasChanged);
		}
		catch (Exception ex)
		{
			closeStage = "cancel-close-error:" + ex.GetType().Name;
			await InvokeAsync(StateHasChanged);

			throw;
		}
	}

	
	/// <summary>
	/// Without a selection the click is ignored and no stage is recorded.
	/// </summary>
	private async Task HandleOkButtonAsync()
	{
		if (selectedFont is null)
		{
			return;
		}

		closeStage = "ok-clicked";
		await InvokeAsync(StateHasChanged);

		await HidePopupOK();
	}


	private async Task HandleCancelButtonAsync()
	{
		closeStage = "cancel-clicked";
		await InvokeAsync(StateHasChanged);

		await HidePopupCancel();
	}


	/// <summary>
	/// Cancels the modal when it closes by any route other than the two buttons; it is skipped once
	/// OK or cancel has already run.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (didCloseOrCancel == false)
		{
			await HidePopupCancel();
		}
	}


	/// <summary>
	/// Cancels the lifetime token first so linked preview tasks stop, disposes the JS module and
	/// ignores any errors there, then cancels the modal if it was never closed.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		cts.Cancel();
		ReplacePreviewUpdateToken();
		previewUpdateCts.Dispose();

		if (module is not null)
		{
			try
			{
				await module.DisposeAsync();
			}
			catch
			{
			}

			module = null;
		}

		cts.Dispose();

		if (didCloseOrCancel == false)
		{
			await HidePopupCancel();
		}
	}


	/// <summary>
	/// The object passed to the JS function ensureWebFontLoaded.
	/// </summary>
	private sealed class WebFontRegistrationEntry
	{
		public string Key { get; init; } = String.Empty;
		public string CssFamily { get; init; } = String.Empty;
		public string DataUrl { get; init; } = String.Empty;
	}
}
