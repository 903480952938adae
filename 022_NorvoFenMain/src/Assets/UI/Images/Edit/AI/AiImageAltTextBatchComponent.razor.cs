/*
 * Runs a modal dialog that writes AI-generated alt texts for a batch of selected image assets in
 * one chosen language. The dialog moves through four phases. In Configure, the user picks a
 * language and the only-missing switch while a preflight token and consent check runs after the
 * first render. In Generating, each eligible item is prepared and sent to the AI gateway one at a
 * time. In Review, the user edits and ticks suggestions. In Applying, the ticked texts are written
 * to the assets and stored. Per-image state lives in batchItems. Dialog-wide flags such as
 * isGenerating, cancelRequested and didCloseOrCancel coordinate rendering, cancelling and closing.
 * A single CancellationTokenSource is shared by all async steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools.AI;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Assets.UI.Images.Edit.AI
{
	/// <summary>
	/// Hosted as a Blazored modal: the cascaded BlazoredModal instance is what
	/// ClosePopupCancelAsync cancels and what ApplyAltTextsAsync closes with the result.
	/// </summary>
	public sealed class AiImageAltTextBatchComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Shown both in the spinner text and on the cancel buttons once a cancel has been
		/// requested.
		/// </summary>
		private const string CancellingProgressText = "Wird abgebrochen…";
		/// <summary>
		/// Added to every element the component renders so that styles scoped to this component
		/// match; the same value also appears literally inside the AddMarkupContent strings, so
		/// both places must change together.
		/// </summary>
		private const string ScopeAttribute = "b-o0jni1k9rf";
		private const string FooterButtonCssClass = "zp-ai-alt-text-batch-dialog__footer-button";
		/// <summary>
		/// Language codes are compared ignoring case, so "DE" and "de" count as one entry in the
		/// language list.
		/// </summary>
		private static readonly StringComparer LanguageComparer = StringComparer.OrdinalIgnoreCase;
		/// <summary>
		/// One gateway controller per dialog, used for the preflight, every generation call and the
		/// license key lookup.
		/// </summary>
		private readonly AiGatewayController controller = new AiGatewayController();
		/// <summary>
		/// Shared by preflight, generation and apply, and never replaced; once cancelled, every
		/// later loop stops at its first ThrowIfCancellationRequested.
		/// </summary>
		private readonly CancellationTokenSource cts = new CancellationTokenSource();
		private readonly List<BatchItemState> batchItems = [];
		/// <summary>
		/// Set once the modal has been closed or cancelled; afterwards the async methods skip
		/// StateHasChanged and further close calls.
		/// </summary>
		private bool didCloseOrCancel;
		/// <summary>
		/// Starts true, so items that already have an alt text in the chosen language are skipped
		/// unless the user turns this off.
		/// </summary>
		private bool onlyMissingAltTexts = true;
		/// <summary>
		/// Makes sure the preflight starts only once, even if OnAfterRenderAsync reports a first
		/// render again.
		/// </summary>
		private bool didStartInitialLoad;
		/// <summary>
		/// Set only by RequestCancelAsync; the catch blocks use it to tell a user cancel, which
		/// closes the dialog, from any other cancellation, which keeps the dialog open with a
		/// message.
		/// </summary>
		private bool cancelRequested;
		private bool hasConsent;
		private bool isInitialLoading;
		private bool isGenerating;
		private bool isApplying;
		/// <summary>
		/// Copied from the latest token status; false keeps CanGenerate false.
		/// </summary>
		private bool canStartRequest;
		/// <summary>
		/// Chooses alert-info or alert-danger in BuildStatusAlert and is required to be false for
		/// the status action link to show.
		/// </summary>
		private bool lastOperationSucceeded = true;
		/// <summary>
		/// Sum over the current generation run only; reset to 0 at the start of each run.
		/// </summary>
		private long usedTokens;
		private long balanceTokens;
		/// <summary>
		/// The completed counters are raised in finally blocks, so failed and skipped-by-exception
		/// items still advance the progress bar.
		/// </summary>
		private int completedGenerationCount;
		private int totalGenerationCount;
		private int completedApplyCount;
		private int totalApplyCount;
		private bool lastProviderWasExternal;
		private bool isAiUnavailableForEdition;
		private bool didLoadTokenStatus;
		/// <summary>
		/// After InitializeLanguages this always holds an entry of languageList, because every
		/// later change goes through the SelectedLanguage setter.
		/// </summary>
		private string selectedLanguage = string.Empty;
		private BatchPhase currentPhase = BatchPhase.Configure;
		private string statusMessage = string.Empty;
		private string statusActionLinkText = string.Empty;
		private string statusActionLinkCommand = string.Empty;
		private string providerName = string.Empty;
		private List<string> languageList = [];

		[Parameter]
		public AiImageAltTextBatchComponentInformation Information { get; set; } = new AiImageAltTextBatchComponentInformation();

		[CascadingParameter]
		private BlazoredModalInstance? BlazoredModal { get; set; }

		[Inject]
		private IModalService Modal { get; set; } = null!;

		/// <summary>
		/// True during preflight, generation and apply; while true, closing the popup is turned
		/// into a cancel request instead.
		/// </summary>
		private bool IsBusy => isInitialLoading || isGenerating || isApplying;

		/// <summary>
		/// The loading overlay covers only the configure view during the initial preflight.
		/// </summary>
		private bool ShowConfigureOverlay => CurrentPhase == BatchPhase.Configure && isInitialLoading == true;

		private bool OnlyMissingAltTexts
		{
			get => onlyMissingAltTexts;
			set => onlyMissingAltTexts = value;
		}

		/// <summary>
		/// Used by the language combo box binding.
		/// </summary>
		private string SelectedLanguage
		{
			get => selectedLanguage;
			set
			{
				// Blank or unknown values fall back to the first listed language, and known values
				// take the list's own casing.
				var normalizedLanguage = NormalizeLanguage(value);
				// An equal value returns early, so existing alt texts and description context are
				// re-read only when the language really changes.
				if (string.Equals(selectedLanguage, normalizedLanguage, StringComparison.OrdinalIgnoreCase) == true)
				{
					return;
				}
				selectedLanguage = normalizedLanguage;
				UpdateLanguageDependentValues();
			}
		}

		private IReadOnlyList<string> LanguageList => languageList;

		private IReadOnlyList<BatchItemState> BatchItems => batchItems;

		private BatchPhase CurrentPhase => currentPhase;

		private string StatusMessage => statusMessage;

		private bool LastOperationSucceeded => lastOperationSucceeded;

		private bool IsAiUnavailableForEdition => isAiUnavailableForEdition;

		private string AiUnavailableForEditionMessage => "KI-Funktionen stehen in dieser NorvoFen-Edition nicht zur Verfügung.";

		private string AiUnavailableForEditionActionText => AiUiTextHelper.GetAiUnavailableForEditionActionLink().Text;

		private string AiUnavailableForEditionActionCommand => AiUiTextHelper.GetAiUnavailableForEditionActionLink().Command;

		/// <summary>
		/// The link shows only for a failed status that carries both a text and a command.
		/// </summary>
		private bool HasStatusActionLink => !lastOperationSucceeded && string.IsNullOrWhiteSpace(statusActionLinkText) == false && string.IsNullOrWhiteSpace(statusActionLinkCommand) == false;

		private string StatusActionLinkText => statusActionLinkText;

		private string StatusActionLinkCommand => statusActionLinkCommand;

		private int TotalSelectedCount => batchItems.Count;

		/// <summary>
		/// Example: 5 selected, 1 SVG, 2 supported without alt text and 2 with one gives
		/// unsupported 1, missing 2 and existing 2; missing and existing together cover all
		/// supported items.
		/// </summary>
		private int UnsupportedSkippedCount => batchItems.Count(item => item.IsSupportedImage == false);

		private int MissingAltTextCount => batchItems.Count(item => item.IsSupportedImage == true && string.IsNullOrWhiteSpace(item.ExistingAltText) == true);

		private int ExistingAltTextCount => batchItems.Count(item => item.IsSupportedImage == true && string.IsNullOrWhiteSpace(item.ExistingAltText) == false);

		/// <summary>
		/// Uses the same rules as PrepareItemsForGeneration: with the example above, 2 items are
		/// eligible with only-missing on and 4 with it off.
		/// </summary>
		private int EligibleImageCount => batchItems.Count(CanProcessCurrentItem);

		private int SuccessfulGenerationCount => batchItems.Count(item => item.Status == BatchItemStatus.Success);

		private int FailedCount => batchItems.Count(item => item.Status == BatchItemStatus.Failed);

		private int SkippedCount => batchItems.Count(item => item.Status == BatchItemStatus.Skipped);

		/// <summary>
		/// Items that are ticked but whose edited text is blank are not counted, so they are not
		/// saved.
		/// </summary>
		private int MarkedCount => batchItems.Count(item => item.Apply == true && item.CanBeApplied == true);

		/// <summary>
		/// Skipped items are left out of the review list; only Success and Failed rows appear.
		/// </summary>
		private IReadOnlyList<BatchItemState> VisibleReviewItems => batchItems.Where(ShouldShowInReview).ToList();

		private bool HasTokenSummary => didLoadTokenStatus == true;

		/// <summary>
		/// A negative balance is shown as 0.
		/// </summary>
		private string AvailableTokensDisplay => FormatTokenCount(Math.Max(0, balanceTokens)) + " verfügbar";

		/// <summary>
		/// Every condition must hold: idle Configure phase, consent given, AI available for the
		/// edition, preflight allowing a request, a language chosen and at least one eligible
		/// image.
		/// </summary>
		private bool CanGenerate => CurrentPhase == BatchPhase.Configure
			&& IsBusy == false
			&& hasConsent == true
			&& isAiUnavailableForEdition == false
			&& canStartRequest == true
			&& string.IsNullOrWhiteSpace(selectedLanguage) == false
			&& EligibleImageCount > 0;

		/// <summary>
		/// Apply needs at least one ticked item with non-empty generated text.
		/// </summary>
		private bool CanApply => CurrentPhase == BatchPhase.Review
			&& IsBusy == false
			&& MarkedCount > 0;

		/// <summary>
		/// The footer status line follows the phase; in Review the token count is added only when
		/// tokens were used.
		/// </summary>
		private string FooterText
		{
			get
			{
				switch (CurrentPhase)
				{
					case BatchPhase.Configure:
						return FormatImageCount(TotalSelectedCount) + " ausgewählt";
					case BatchPhase.Generating:
						return $"{completedGenerationCount} von {totalGenerationCount} Bildern verarbeitet";
					case BatchPhase.Review:
						return usedTokens > 0
							? $"{SuccessfulGenerationCount} Vorschläge fertig, {usedTokens} Token verwendet"
							: $"{SuccessfulGenerationCount} Vorschläge fertig";
					case BatchPhase.Applying:
						return $"{completedApplyCount} von {totalApplyCount} Alt-Texten gespeichert";
					default:
						return string.Empty;
				}
			}
		}

		private string ProviderPathText
		{
			get
			{
				// providerName stays empty until the first generation result reports a provider.
				if (string.IsNullOrWhiteSpace(providerName) == true)
				{
					return "Die Anfragen laufen über das Ralvenor-Backend. Der konkrete KI-Provider wird nach dem ersten Aufruf angezeigt.";
				}

				if (lastProviderWasExternal == false)
				{
					return "Letzter Aufruf: Ralvenor-Backend mit internem Provider „" + providerName + "“.";
				}

				return "Letzter Aufruf: Ralvenor-Backend mit externem KI-Provider „" + providerName + "“.";
			}
		}

		private string GenerationHeadline
		{
			get
			{
				if (totalGenerationCount > 0)
				{
					return $"{completedGenerationCount} von {totalGenerationCount} Alt-Texten werden erzeugt";
				}
				return "Es werden keine Bilder verarbeitet.";
			}
		}

		private string GenerationSubline
		{
			get
			{
				// Items run one after another, so at most one is Preparing or Generating at any
				// time.
				var currentItem = batchItems.FirstOrDefault(item => item.Status == BatchItemStatus.Preparing || item.Status == BatchItemStatus.Generating);
				if (currentItem != null)
				{
					return "Aktuell: " + currentItem.FileName;
				}
				return "Die ausgewählten Bilder werden nacheinander vorbereitet und an die KI gesendet.";
			}
		}

		private int GenerationProgressPercent
		{
			get
			{
				if (totalGenerationCount > 0)
				{
					// Math.Round uses banker's rounding by default: 2 of 3 gives 66.67 and rounds
					// to 67, while 1 of 8 gives 12.5 and rounds to 12.
					return (int)Math.Round((double)completedGenerationCount * 100d / totalGenerationCount);
				}
				return 0;
			}
		}

		private string GenerationProgressStyle => $"width: {GenerationProgressPercent}%";

		private string GeneratingSpinnerText => cancelRequested == true ? CancellingProgressText : "Alt-Texte werden erzeugt...";

		private string ReviewSummaryText => FormatReviewSummaryText();

		private string ApplyHeadline
		{
			get
			{
				if (totalApplyCount > 0)
				{
					return "Alt-Texte werden übernommen";
				}
				return "Es werden keine Alt-Texte gespeichert.";
			}
		}

		private string ApplySubline
		{
			get
			{
				if (totalApplyCount > 0)
				{
					return $"{completedApplyCount} von {totalApplyCount} Alt-Texten werden gespeichert.";
				}
				return "Es gibt keine markierten Vorschläge.";
			}
		}

		private int ApplyProgressPercent
		{
			get
			{
				if (totalApplyCount > 0)
				{
					// Same rounding as the generation progress; with 0 items the bar stays at 0
					// instead of dividing by zero.
					return (int)Math.Round((double)completedApplyCount * 100d / totalApplyCount);
				}
				return 0;
			}
		}

		private string ApplyProgressStyle => $"width: {ApplyProgressPercent}%";

		private string ApplyButtonText => $"Alt-Texte übernehmen ({MarkedCount})";

		private string ApplyingSpinnerText => cancelRequested == true ? CancellingProgressText : "Alt-Texte werden gespeichert...";

		/// <summary>
		/// The order matters: the language must be chosen and the batch items created before
		/// UpdateLanguageDependentValues reads both.
		/// </summary>
		protected override Task OnInitializedAsync()
		{
			hasConsent = AiConsentHelper.HasAcceptedExternalProcessingConsent();
			InitializeLanguages();
			InitializeBatchItems();
			UpdateLanguageDependentValues();
			return base.OnInitializedAsync();
		}

		/// <summary>
		/// The preflight starts after the first render, so the dialog is already visible with its
		/// overlay while the check runs.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);
			if (firstRender && didStartInitialLoad == false)
			{
				didStartInitialLoad = true;
				// Not awaited; LoadInitialStateAsync catches the preflight's exceptions itself and
				// renders its own updates.
				_ = LoadInitialStateAsync();
			}
		}

		/// <summary>
		/// Collects each project folder's Language2, trims it, removes duplicates ignoring case and
		/// sorts it. Example: "de", " EN", "en" becomes ["de", "EN"], because Distinct keeps the
		/// first spelling. If no language is found, the list falls back to "de". The first entry
		/// becomes the selected language.
		/// </summary>
		private void InitializeLanguages()
		{
			var knownLanguages = MainHost.Instance.Project.PageManager.GetAllProjectFolders()
				.Select(projectFolder => ((WebPage)projectFolder).Language2)
				.Where(language => string.IsNullOrWhiteSpace(language) == false)
				.Select(language => language.Trim())
				.Distinct(LanguageComparer)
				.OrderBy(language => language, LanguageComparer)
				.ToList();
			if (knownLanguages.Count <= 0)
			{
				knownLanguages.Add("de");
			}
			languageList = knownLanguages;
			selectedLanguage = languageList[0];
		}

		private void InitializeBatchItems()
		{
			batchItems.Clear();
			// Non-positive ids and duplicate ids are dropped before the lookup.
			var imageIdsToHandle = Information.ImageAssetIds
				.Where(id => id > 0)
				.Distinct()
				.ToList();
			foreach (var imageAssetId in imageIdsToHandle)
			{
				// An id whose asset is not found still gets an item, with a null ImageAsset;
				// PrepareItemsForGeneration later marks it Failed.
				var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByID(imageAssetId);
				// The file name falls back in order: visual output name, then asset name, then the
				// original file's name, then "Bild {id}" when everything is blank.
				string fileName = imageAsset?.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.Edit2)
					?? imageAsset?.Name
					?? Path.GetFileName(imageAsset?.GetFilePath(ImageFileVersion1.Original2) ?? string.Empty);
				batchItems.Add(new BatchItemState
				{
					ImageAssetId = imageAssetId,
					ImageAsset = imageAsset,
					FileName = string.IsNullOrWhiteSpace(fileName) == true ? $"Bild {imageAssetId}" : fileName,
					PreviewUrl = BuildPreviewUrl(imageAsset),
					IsSvgImage = imageAsset?.IsSvgImage == true,
					IsWebPImage = imageAsset?.IsWebPImage == true,
					CanProcessWebPImage = imageAsset?.CanProcessWebPImage == true,
				});
			}
			// With nothing to process, the dialog shows this error and CanGenerate stays false
			// because EligibleImageCount is 0.
			if (batchItems.Count <= 0)
			{
				lastOperationSucceeded = false;
				statusMessage = "Es wurden keine Bilder für die KI-Alt-Text-Generierung übergeben.";
			}
		}

		/// <summary>
		/// Refreshes every item's existing alt text and description context for selectedLanguage;
		/// items without an asset get empty strings.
		/// </summary>
		private void UpdateLanguageDependentValues()
		{
			foreach (var item in batchItems)
			{
				if (item.ImageAsset == null)
				{
					item.ExistingAltText = string.Empty;
					item.DescriptionContext = string.Empty;
					continue;
				}
				item.ExistingAltText = ReadLanguageSpecificValue(item.ImageAsset, selectedLanguage, "AltText-").Trim();
				// The description is read as HTML and turned into whitespace-collapsed plain text
				// of at most 800 characters before it is sent as context.
				item.DescriptionContext = CreatePlainDescriptionContext(ReadLanguageSpecificValue(item.ImageAsset, selectedLanguage, "Description-"));
			}
		}

		private async Task LoadInitialStateAsync()
		{
			isInitialLoading = true;
			await InvokeAsync(StateHasChanged);
			try
			{
				// The preflight for the feature key fills the token summary, the edition check and
				// canStartRequest through ApplyStatus.
				var status = await controller.GetFeaturePreflightAsync("ImageAltText", cts.Token);
				ApplyStatus(status);
				// A warning replaces the normalized status message only for a successful status
				// with a non-empty warning text.
				if (status.Succeeded == true && status.ShouldWarn == true && string.IsNullOrWhiteSpace(status.WarningMessage) == false)
				{
					statusMessage = status.WarningMessage;
				}
				// A successful check that still forbids starting is shown as an error, with a
				// fallback text when the status carries no message.
				if (status.Succeeded == true && status.CanStartRequest == false)
				{
					lastOperationSucceeded = false;
					var warningStatusMessage = AiUiTextHelper.NormalizeStatusMessage(status);
					statusMessage = string.IsNullOrWhiteSpace(warningStatusMessage) == true
						? "Diese KI-Funktion kann mit dem aktuellen Tokenstand nicht gestartet werden."
						: warningStatusMessage;
				}

				// Consent is asked for only when a request could start; if the user declines,
				// EnsureConsentAsync has already closed the dialog, and the finally block skips
				// rendering because didCloseOrCancel is set.
				if (status.CanStartRequest == true && await EnsureConsentAsync() == false)
				{
					return;
				}
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception ex)
			{
				lastOperationSucceeded = false;
				statusMessage = ex.GetMessageIntelligent();
				statusActionLinkText = string.Empty;
				statusActionLinkCommand = string.Empty;
				// Any other preflight failure blocks generation for this dialog instance.
				canStartRequest = false;
			}
			finally
			{
				// This must be cleared before HidePopupCancel: while IsBusy is true it would only
				// request a cancel, which returns early because cancelRequested is already set,
				// and the dialog would stay open.
				isInitialLoading = false;
				// A cancel the user asked for during the preflight is finished here by closing the
				// dialog.
				if (cancelRequested == true && didCloseOrCancel == false)
				{
					await HidePopupCancel();
				}
				else if (didCloseOrCancel == false)
				{
					await InvokeAsync(StateHasChanged);
				}
			}
		}

		/// <summary>
		/// Returns the cached consent flag when it is already true; otherwise asks through the
		/// consent modal, and on refusal closes this dialog and returns false.
		/// </summary>
		private async Task<bool> EnsureConsentAsync()
		{
			if (hasConsent == true)
			{
				return true;
			}

			hasConsent = await AiConsentComponentHelper.EnsureAiConsentAsync(Modal);
			if (hasConsent == true)
			{
				return true;
			}

			await ClosePopupCancelAsync();
			return false;
		}

		/// <summary>
		/// A blank command does nothing; for the token purchase command the trimmed license key is
		/// passed as "lk" when one is available.
		/// </summary>
		private void ExecuteOnlineCommand(string command)
		{
			if (string.IsNullOrWhiteSpace(command) == true)
			{
				return;
			}

			var parameters = new Dictionary<string, string>();
			if (string.Equals(command, "ai-token-purchase", StringComparison.OrdinalIgnoreCase) == true)
			{
				var licenseKey = controller.TryGetCurrentLicenseKey(out _);
				var trimmedLicenseKey = licenseKey?.Trim();
				if (string.IsNullOrWhiteSpace(trimmedLicenseKey) == false)
				{
					parameters["lk"] = trimmedLicenseKey;
				}
			}
			MainHost.Instance.ExecuteOnlineCommand(command, parameters);
		}

		private async Task GenerateAltTextsAsync()
		{
			// Checked again because a click can arrive after the state changed since the button
			// was rendered.
			if (CanGenerate == false)
			{
				return;
			}

			PrepareItemsForGeneration();
			// Counted after PrepareItemsForGeneration, so the total covers only Pending items.
			totalGenerationCount = batchItems.Count(item => item.CanBeProcessed);
			completedGenerationCount = 0;
			usedTokens = 0;
			statusMessage = string.Empty;
			statusActionLinkText = string.Empty;
			statusActionLinkCommand = string.Empty;
			lastOperationSucceeded = true;
			currentPhase = BatchPhase.Generating;
			isGenerating = true;
			cancelRequested = false;
			await InvokeAsync(StateHasChanged);
			try
			{
				// Items run strictly in sequence; each one re-renders after Preparing, after
				// Generating and in finally, so the status list updates live.
				foreach (var item in batchItems.Where(item => item.CanBeProcessed))
				{
					try
					{
						// Lets a cancel take effect between items, before any work is started for
						// the next one.
						cts.Token.ThrowIfCancellationRequested();
						item.Status = BatchItemStatus.Preparing;
						item.StatusMessage = string.Empty;
						await InvokeAsync(StateHasChanged);
						var preparedImage = await AiImagePreparationHelper.PrepareImageForAltTextAsync(item.ImageAsset, cts.Token);
						item.Status = BatchItemStatus.Generating;
						await InvokeAsync(StateHasChanged);
						var result = await controller.GenerateImageAltTextAsync(
							preparedImage,
							selectedLanguage,
							item.ExistingAltText,
							item.DescriptionContext,
							cts.Token);
						// Each result overwrites the dialog-wide token status, so after the loop
						// the status reflects the last call.
						ApplyStatus(result);
						providerName = result.ProviderName;
						lastProviderWasExternal = result.IsExternalProcessing;
						usedTokens += result.UsedTokens;
						item.UsedTokens = result.UsedTokens;
						// Warnings from image preparation and from the gateway are merged and
						// de-duplicated for the review row.
						item.Warnings = AiUiTextHelper.DistinctMessages(preparedImage.Warnings.Concat(result.Warnings));
						// Clears the dialog-level message when it repeats one of this item's
						// warnings, so the same text is not shown twice.
						suppressDuplicatedStatusMessage(item.Warnings);
						if (result.Succeeded == true)
						{
							item.GeneratedAltText = (result.ResultText ?? string.Empty).Trim();
							item.Status = BatchItemStatus.Success;
							var successMessage = string.IsNullOrWhiteSpace(result.Message) ? string.Empty : result.Message;
							// The gateway's success message is dropped when it matches one of the
							// item's warnings.
							item.StatusMessage = AiUiTextHelper.ContainsEquivalentMessage(item.Warnings, successMessage) ? string.Empty : successMessage;
							// A suggestion is pre-ticked only when the generated text is
							// non-empty.
							item.Apply = string.IsNullOrWhiteSpace(item.GeneratedAltText) == false;
						}
						else
						{
							item.Status = BatchItemStatus.Failed;
							item.StatusMessage = string.IsNullOrWhiteSpace(result.Message) ? "Der Alt-Text konnte nicht erzeugt werden." : result.Message;
							item.Apply = false;
							// When the gateway refuses further requests, the remaining Pending
							// items are marked Skipped and the loop stops; the phase still moves
							// on to Review. The finally block below still counts the current item.
							if (result.CanStartRequest == false)
							{
								SkipRemainingItemsAfterRequestBlocked();
								break;
							}
						}
					}
					catch (OperationCanceledException)
					{
						// Rethrown so a cancel stops the whole run instead of failing a single
						// item.
						throw;
					}
					catch (Exception ex)
					{
						// Other errors affect only this item; the loop continues with the next
						// one.
						ApplyItemException(item, ex);
					}
					finally
					{
						completedGenerationCount++;
						await InvokeAsync(StateHasChanged);
					}
				}

				currentPhase = BatchPhase.Review;
			}
			catch (OperationCanceledException)
			{
				// A user cancel request closes the dialog directly; IsBusy is still true here
				// because isGenerating is only cleared in finally.
				if (cancelRequested == true && didCloseOrCancel == false)
				{
					await ClosePopupCancelAsync();
					return;
				}
				// A cancel without a user request, for example from disposal, returns to Configure
				// with a message when the dialog is still open.
				if (didCloseOrCancel == false)
				{
					lastOperationSucceeded = false;
					statusMessage = "Die KI-Alt-Text-Generierung wurde abgebrochen.";
					currentPhase = BatchPhase.Configure;
				}
			}
			finally
			{
				isGenerating = false;
				if (didCloseOrCancel == false)
				{
					await InvokeAsync(StateHasChanged);
				}
			}
		}

		/// <summary>
		/// Saves every ticked suggestion in the selected language, then closes the modal with a
		/// result. The result lists the applied ids; its skipped and failed counts are taken over
		/// all items and include generation failures.
		/// </summary>
		private async Task ApplyAltTextsAsync()
		{
			if (CanApply == false)
			{
				return;
			}

			// Snapshot taken before the loop; the list is not re-read while saving.
			var itemsToApply = batchItems
				.Where(item => item.Apply == true && item.CanBeApplied == true)
				.ToList();
			var appliedIds = new List<int>(itemsToApply.Count);
			totalApplyCount = itemsToApply.Count;
			completedApplyCount = 0;
			currentPhase = BatchPhase.Applying;
			isApplying = true;
			cancelRequested = false;
			statusMessage = string.Empty;
			await InvokeAsync(StateHasChanged);
			try
			{
				foreach (var item in itemsToApply)
				{
					try
					{
						// Checked before each save; items stored before a cancel stay stored.
						cts.Token.ThrowIfCancellationRequested();
						if (item.ImageAsset == null)
						{
							throw new InvalidOperationException("Das Bild konnte nicht mehr gefunden werden.");
						}

						// The edit and Store run while the scope returned by Check is held; any
						// exception here, from the check or the save, marks only this item as
						// failed.
						using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, item.ImageAsset))
						{
							// The generated text is trimmed again here because the user may have
							// edited it in the review textarea.
							item.ImageAsset.SetDynamicAltText(selectedLanguage, item.GeneratedAltText.Trim());
							item.ImageAsset.Store();
						}
						appliedIds.Add(item.ImageAssetId);
						item.StatusMessage = "Alt-Text gespeichert.";
					}
					catch (OperationCanceledException)
					{
						throw;
					}
					catch (Exception ex)
					{
						item.Status = BatchItemStatus.Failed;
						item.StatusMessage = ex.GetMessageIntelligent();
						item.Apply = false;
					}
					finally
					{
						completedApplyCount++;
						await InvokeAsync(StateHasChanged);
					}
				}

				// Set before CloseAsync so that the finally block below does not render a closed
				// dialog.
				didCloseOrCancel = true;
				await BlazoredModal.CloseAsync(ModalResult.Ok(new AiImageAltTextBatchComponentResult
				{
					AppliedImageAssetIds = appliedIds,
					AppliedCount = appliedIds.Count,
					SkippedCount = batchItems.Count(item => item.Status == BatchItemStatus.Skipped),
					FailedCount = batchItems.Count(item => item.Status == BatchItemStatus.Failed),
					Language = selectedLanguage,
				}));
			}
			catch (OperationCanceledException)
			{
				if (cancelRequested == true && didCloseOrCancel == false)
				{
					await ClosePopupCancelAsync();
					return;
				}
				if (didCloseOrCancel == false)
				{
					lastOperationSucceeded = false;
					statusMessage = "Das Speichern der Alt-Texte wurde abgebrochen.";
					currentPhase = BatchPhase.Review;
				}
			}
			finally
			{
				isApplying = false;
				if (didCloseOrCancel == false)
				{
					await InvokeAsync(StateHasChanged);
				}
			}
		}

		/// <summary>
		/// Resets every item's run state and then decides its fate in a fixed order: a missing
		/// asset is Failed, an SVG is Skipped, an unreadable WebP is Skipped, an existing alt text
		/// while only-missing is on is Skipped, and anything else becomes Pending with
		/// CanBeProcessed set.
		/// </summary>
		private void PrepareItemsForGeneration()
		{
			foreach (var item in batchItems)
			{
				item.GeneratedAltText = string.Empty;
				item.Warnings = Array.Empty<string>();
				item.StatusMessage = string.Empty;
				item.UsedTokens = 0;
				item.Apply = false;
				item.CanBeProcessed = false;
				if (item.ImageAsset == null)
				{
					item.Status = BatchItemStatus.Failed;
					item.StatusMessage = "Das Bild konnte nicht mehr gefunden werden.";
				}
				else if (item.IsSvgImage == true)
				{
					item.Status = BatchItemStatus.Skipped;
					item.StatusMessage = "SVG wird aktuell nicht unterstützt.";
				}
				else if (item.IsWebPImage == true && item.CanProcessWebPImage == false)
				{
					item.Status = BatchItemStatus.Skipped;
					item.StatusMessage = "Animierte oder nicht lesbare WebP-Bilder werden aktuell nicht unterstützt.";
				}
				else if (onlyMissingAltTexts == true && string.IsNullOrWhiteSpace(item.ExistingAltText) == false)
				{
					item.Status = BatchItemStatus.Skipped;
					item.StatusMessage = "Alt-Text ist in der gewählten Sprache bereits vorhanden.";
				}
				else
				{
					item.Status = BatchItemStatus.Pending;
					item.CanBeProcessed = true;
				}
			}
		}

		/// <summary>
		/// An InvalidOperationException marks the item Skipped, and any other exception marks it
		/// Failed; in both cases the item is unticked and shows the exception's message.
		/// </summary>
		private void ApplyItemException(BatchItemState item, Exception ex)
		{
			item.Apply = false;
			item.StatusMessage = ex.GetMessageIntelligent();
			item.Status = ex is InvalidOperationException ? BatchItemStatus.Skipped : BatchItemStatus.Failed;
		}

		/// <summary>
		/// Only items still Pending are touched; finished items keep their result.
		/// </summary>
		private void SkipRemainingItemsAfterRequestBlocked()
		{
			foreach (var remainingItem in batchItems.Where(item => item.CanBeProcessed == true && item.Status == BatchItemStatus.Pending))
			{
				remainingItem.CanBeProcessed = false;
				remainingItem.Apply = false;
				remainingItem.Status = BatchItemStatus.Skipped;
				remainingItem.StatusMessage = "Nicht gestartet, weil die KI-Funktion aktuell nicht weiter ausgeführt werden kann.";
			}
		}

		/// <summary>
		/// Copies the status into the dialog fields; didLoadTokenStatus makes the available-token
		/// hint appear in the configure view.
		/// </summary>
		private void ApplyStatus(AiTokenStatusResult status)
		{
			lastOperationSucceeded = status.Succeeded;
			statusMessage = AiUiTextHelper.NormalizeStatusMessage(status);
			canStartRequest = status.CanStartRequest;
			isAiUnavailableForEdition = AiUiTextHelper.IsAiUnavailableForEdition(status);
			balanceTokens = status.BalanceTokens;
			didLoadTokenStatus = true;
			var statusActionLink = AiUiTextHelper.GetStatusActionLink(status);
			statusActionLinkText = statusActionLink?.Text ?? string.Empty;
			statusActionLinkCommand = statusActionLink?.Command ?? string.Empty;
		}

		private void suppressDuplicatedStatusMessage(IReadOnlyList<string> warnings)
		{
			// A message that carries an action link is kept, so the link stays reachable.
			if (HasStatusActionLink == false && AiUiTextHelper.ContainsEquivalentMessage(warnings, statusMessage))
			{
				statusMessage = string.Empty;
			}
		}

		/// <summary>
		/// Mirrors the Pending rule in PrepareItemsForGeneration, so the "Werden verarbeitet" count
		/// matches what a run will really process.
		/// </summary>
		private bool CanProcessCurrentItem(BatchItemState item)
		{
			if (item.IsSupportedImage == false)
			{
				return false;
			}
			return onlyMissingAltTexts == false || string.IsNullOrWhiteSpace(item.ExistingAltText);
		}

		private bool ShouldShowInReview(BatchItemState item) => item.Status == BatchItemStatus.Success
			|| item.Status == BatchItemStatus.Failed;

		/// <summary>
		/// Example: 1 success and 2 failures gives "1 Vorschlag erzeugt, 2 Bilder mit Fehler.";
		/// with neither, the fallback sentence is returned.
		/// </summary>
		private string FormatReviewSummaryText()
		{
			var messages = new List<string>();
			if (SuccessfulGenerationCount > 0)
			{
				messages.Add(SuccessfulGenerationCount == 1 ? "1 Vorschlag erzeugt" : $"{SuccessfulGenerationCount} Vorschläge erzeugt");
			}
			if (FailedCount > 0)
			{
				messages.Add(FailedCount == 1 ? "1 Bild mit Fehler" : $"{FailedCount} Bilder mit Fehler");
			}
			if (messages.Count > 0)
			{
				return string.Join(", ", messages) + ".";
			}
			return "Es wurden keine Vorschläge erzeugt.";
		}

		/// <summary>
		/// Supported images report whether an existing alt text is shown; unsupported ones report
		/// their format.
		/// </summary>
		private static string GetReviewMetaText(BatchItemState item)
		{
			if (item.IsSupportedImage == true)
			{
				if (string.IsNullOrWhiteSpace(item.ExistingAltText) == false)
				{
					return "Vorhandener Alt-Text wird angezeigt";
				}
				return "Kein vorhandener Alt-Text";
			}
			return GetUnsupportedImageFormatText(item);
		}

		private static string GetUnsupportedImageFormatText(BatchItemState item)
		{
			if (item.IsSvgImage == true)
			{
				return "SVG";
			}
			if (item.IsWebPImage == true)
			{
				return "WebP";
			}
			return "Nicht unterstützt";
		}

		private static string GetExistingAltTextText(BatchItemState item)
		{
			if (string.IsNullOrWhiteSpace(item.ExistingAltText) == false)
			{
				return item.ExistingAltText;
			}
			return "Kein Alt-Text vorhanden.";
		}

		private static string GetStatusText(BatchItemState item)
		{
			return item.Status switch
			{
				BatchItemStatus.Pending => "Wartet",
				BatchItemStatus.Preparing => "Wird vorbereitet",
				BatchItemStatus.Generating => "Wird erzeugt",
				BatchItemStatus.Success => "Fertig",
				BatchItemStatus.Skipped => "Übersprungen",
				BatchItemStatus.Failed => "Fehler",
				_ => string.Empty,
			};
		}

		private static string GetStatusBadgeCssClass(BatchItemState item)
		{
			return item.Status switch
			{
				BatchItemStatus.Success => "text-bg-success",
				BatchItemStatus.Skipped => "text-bg-secondary",
				BatchItemStatus.Failed => "text-bg-danger",
				BatchItemStatus.Preparing or BatchItemStatus.Generating => "zp-ai-alt-text-batch-dialog__badge-primary",
				_ => "text-bg-light",
			};
		}

		private static string GetStatusMessageCssClass(BatchItemState item)
		{
			return item.Status == BatchItemStatus.Failed ? "text-danger" : "text-muted";
		}

		/// <summary>
		/// Returns an empty string unless the original file exists on disk, in which case the
		/// preview web server's file URL is used; an empty URL makes BuildThumbnail show an icon
		/// instead.
		/// </summary>
		private static string BuildPreviewUrl(WebImageAsset? imageAsset)
		{
			var previewPath = imageAsset?.GetFilePath(ImageFileVersion1.Original2);
			if (string.IsNullOrWhiteSpace(previewPath) == true || File.Exists(previewPath) == false)
			{
				return string.Empty;
			}
			return MainHost.Instance.PreviewWebServer.MakeGetFileUrl(previewPath);
		}

		/// <summary>
		/// Example: with the list ["de", "EN"], " en " returns "EN" and "fr" returns "de". The
		/// literal "de" is reached only with an empty list, which InitializeLanguages prevents.
		/// </summary>
		private string NormalizeLanguage(string? language)
		{
			var normalized = language?.Trim();
			if (string.IsNullOrWhiteSpace(normalized) == false && languageList.Any(existing => existing.Equals(normalized, StringComparison.OrdinalIgnoreCase)) == true)
			{
				return languageList.First(existing => existing.Equals(normalized, StringComparison.OrdinalIgnoreCase));
			}
			return languageList.FirstOrDefault() ?? "de";
		}

		/// <summary>
		/// Collapses every run of whitespace to one space and trims. Example: "a\n\n  b" becomes "a
		/// b". The result is then cut to its first 800 characters.
		/// </summary>
		private static string CreatePlainDescriptionContext(string? html)
		{
			var plainText = ProducerHtmlHelper.ConvertHtmlToPlainText(html) ?? string.Empty;
			var normalized = System.Text.RegularExpressions.Regex.Replace(plainText, @"\s+", " ").Trim();
			if (normalized.Length > 800)
			{
				return normalized[..800];
			}
			return normalized;
		}

		/// <summary>
		/// Looks up the key prefix plus the trimmed language code in the asset's dynamic settings.
		/// For "de" only, a missing key falls back to the unsuffixed "AltText" setting or, for the
		/// description prefix, to the asset's Description. Other prefixes and other languages
		/// return an empty string.
		/// </summary>
		private static string ReadLanguageSpecificValue(WebImageAsset asset, string languageCode, string keyPrefix)
		{
			var normalizedLanguage = NormalizeLanguageKey(languageCode);
			if (string.IsNullOrEmpty(normalizedLanguage))
			{
				return string.Empty;
			}
			string key = keyPrefix + normalizedLanguage;
			if (asset.DynamicSettings.ContainsKey(key))
			{
				return asset.DynamicSettings[key] ?? string.Empty;
			}
			if (normalizedLanguage.Equals("de", StringComparison.OrdinalIgnoreCase) == false)
			{
				return string.Empty;
			}
			if (keyPrefix.Equals("AltText-", StringComparison.Ordinal))
			{
				return asset.DynamicSettings["AltText"] ?? string.Empty;
			}
			if (keyPrefix.Equals("Description-", StringComparison.Ordinal) == false)
			{
				return string.Empty;
			}
			return asset.Description ?? string.Empty;
		}

		private static string NormalizeLanguageKey(string? languageCode) => languageCode?.Trim() ?? string.Empty;

		private static string FormatImageCount(int count) => count == 1 ? "1 Bild" : $"{count} Bilder";

		/// <summary>
		/// Uses the current culture's group separator, so 12345 becomes "12.345" under a German
		/// culture.
		/// </summary>
		private static string FormatTokenCount(long tokens)
		{
			return tokens.ToString("N0", System.Globalization.CultureInfo.CurrentCulture) + " KI-Tokens";
		}

		/// <summary>
		/// While work is running, this only requests a cancel; the running method's cancel handler
		/// then closes the dialog. When idle, it closes right away.
		/// </summary>
		private async Task HidePopupCancel()
		{
			if (IsBusy == true)
			{
				await RequestCancelAsync();
				return;
			}

			await ClosePopupCancelAsync();
		}

		private async Task ClosePopupCancelAsync()
		{
			// Set before cancelling, so that running loops and finally blocks see the dialog as
			// closed and stop rendering.
			didCloseOrCancel = true;
			await cts.CancelAsync();
			await BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Idempotent; it renders first so the cancel buttons switch to the cancelling text and
		/// become disabled before the token is cancelled.
		/// </summary>
		private async Task RequestCancelAsync()
		{
			if (cancelRequested == true)
			{
				return;
			}

			cancelRequested = true;
			await InvokeAsync(StateHasChanged);
			await cts.CancelAsync();
		}

		/// <summary>
		/// While busy, a close with a non-default reason is vetoed and turned into a cancel
		/// request; the dialog then closes later through the cancel path. The request runs
		/// fire-and-forget because the closing handler must return at once.
		/// </summary>
		private Task OnPopupClosing(PopupClosingEventArgs e)
		{
			if (e.CloseReason != default(PopupCloseReason) && IsBusy == true)
			{
				e.Cancel = true;
				BlazorFireAndForgetTaskRunner.Run(nameof(AiImageAltTextBatchComponent) + "." + nameof(RequestCancelAsync), async _ =>
				{
					await InvokeAsync(RequestCancelAsync);
				});
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Covers closes that did not go through the component's own buttons.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (didCloseOrCancel == false)
			{
				await HidePopupCancel();
			}
		}

		public async ValueTask DisposeAsync()
		{
			// The token is cancelled first so any running work stops; if the dialog was not closed
			// yet, HidePopupCancel runs before the token is disposed.
			cts.Cancel();
			if (didCloseOrCancel == false)
			{
				await HidePopupCancel();
			}
			cts.Dispose();
		}

		/// <summary>
		/// Sequence numbers are fixed per code position, which Blazor's diffing relies on; regions
		/// in the helpers let each helper restart its own numbering.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", true);
			builder.AddComponentParameter(6, "MinWidth", "min(90vw, 680px)");
			builder.AddComponentParameter(7, "Width", "min(90vw, 1100px)");
			builder.AddComponentParameter(8, "MaxWidth", "90vw");
			builder.AddComponentParameter(9, "MinHeight", "min(90vh, 520px)");
			builder.AddComponentParameter(10, "Height", "min(90vh, 760px)");
			builder.AddComponentParameter(11, "MaxHeight", "90vh");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", false);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "CloseOnEscape", true);
			builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-form");
			builder.AddComponentParameter(17, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
			builder.AddComponentParameter(18, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(19, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => headerBuilder =>
			{
				headerBuilder.AddContent(0, "Alt-Texte mit KI erzeugen");
			}));
			// The templates pass method groups, so body and footer are rebuilt from the current
			// fields on every render.
			builder.AddAttribute(20, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => BuildBody));
			builder.AddAttribute(21, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => BuildFooter));
			builder.CloseComponent();
		}

		private void BuildBody(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-ai-alt-text-batch-dialog p-4");
			builder.AddAttribute(2, ScopeAttribute);
			// The loading overlay is drawn on top of the configure view, which is still rendered
			// underneath it.
			if (ShowConfigureOverlay == true)
			{
				builder.OpenElement(3, "div");
				builder.AddAttribute(4, "class", "zp-ai-alt-text-batch-dialog__overlay");
				builder.AddAttribute(5, ScopeAttribute);
				builder.OpenComponent<LoadingSpinner>(6);
				builder.AddComponentParameter(7, "AlternativeText", "KI-Vorprüfung wird geladen...");
				builder.CloseComponent();
				builder.CloseElement();
			}

			switch (CurrentPhase)
			{
				case BatchPhase.Configure:
					builder.OpenRegion(8);
					BuildConfigurePhase(builder);
					builder.CloseRegion();
					break;
				case BatchPhase.Generating:
					builder.OpenRegion(9);
					BuildProgressPhase(builder, "Alt-Texte werden erzeugt", GenerationHeadline, GenerationSubline, GenerationProgressPercent, GenerationProgressStyle, BatchItems);
					builder.CloseRegion();
					break;
				case BatchPhase.Review:
					builder.OpenRegion(10);
					BuildReviewPhase(builder);
					builder.CloseRegion();
					break;
				case BatchPhase.Applying:
					builder.OpenRegion(11);
					// Only ticked items and failed items are listed while saving, including items
					// that failed during generation.
					BuildProgressPhase(builder, "Alt-Texte werden übernommen", ApplyHeadline, ApplySubline, ApplyProgressPercent, ApplyProgressStyle,
						BatchItems.Where(item => item.Apply || item.Status == BatchItemStatus.Failed));
					builder.CloseRegion();
					break;
			}
			builder.CloseElement();
		}

		private void BuildConfigurePhase(RenderTreeBuilder builder)
		{
			// When AI is unavailable for the edition, this notice and upgrade link replace the
			// whole configure view.
			if (IsAiUnavailableForEdition == true)
			{
				builder.OpenElement(0, "div");
				builder.AddAttribute(1, "id", "AiImageAltTextBatchBusinessRequiredNotice");
				builder.AddAttribute(2, "class", "zp-ai-alt-text-batch-dialog__business-required");
				builder.AddAttribute(3, ScopeAttribute);
				builder.OpenElement(4, "div");
				builder.AddAttribute(5, "class", "alert alert-warning py-3 px-4 mb-0 text-center");
				builder.AddAttribute(6, "role", "alert");
				builder.AddAttribute(7, ScopeAttribute);
				builder.OpenElement(8, "div");
				builder.AddAttribute(9, ScopeAttribute);
				builder.AddContent(10, AiUnavailableForEditionMessage);
				builder.CloseElement();
				builder.OpenElement(11, "div");
				builder.AddAttribute(12, "class", "mt-2");
				builder.AddAttribute(13, ScopeAttribute);
				builder.OpenElement(14, "a");
				builder.AddAttribute(15, "id", "AiImageAltTextBatchBusinessUpgradeLink");
				builder.AddAttribute(16, "href", "#");
				builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecuteOnlineCommand(AiUnavailableForEditionActionCommand)));
				builder.AddEventPreventDefaultAttribute(18, "onclick", true);
				builder.AddAttribute(19, ScopeAttribute);
				builder.AddContent(20, AiUnavailableForEditionActionText);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				return;
			}

			builder.OpenElement(30, "div");
			builder.AddAttribute(31, "class", "zp-ai-alt-text-batch-dialog__configure");
			builder.AddAttribute(32, ScopeAttribute);

			builder.OpenElement(33, "div");
			builder.AddAttribute(34, "class", "zp-ai-alt-text-batch-dialog__summary border");
			builder.AddAttribute(35, ScopeAttribute);
			builder.AddMarkupContent(36, "<div class=\"zp-ai-alt-text-batch-dialog__section-title\" b-o0jni1k9rf>Auswahl</div>");
			builder.OpenElement(37, "div");
			builder.AddAttribute(38, "class", "zp-ai-alt-text-batch-dialog__summary-list");
			builder.AddAttribute(39, ScopeAttribute);
			builder.OpenRegion(40);
			BuildSummaryRow(builder, "Ausgewählt", TotalSelectedCount);
			builder.CloseRegion();
			builder.OpenRegion(41);
			BuildSummaryRow(builder, "Ohne Alt-Text", MissingAltTextCount);
			builder.CloseRegion();
			builder.OpenRegion(42);
			BuildSummaryRow(builder, "Mit Alt-Text", ExistingAltTextCount);
			builder.CloseRegion();
			builder.OpenRegion(43);
			BuildSummaryRow(builder, "Nicht unterstützt", UnsupportedSkippedCount);
			builder.CloseRegion();
			builder.OpenRegion(44);
			BuildSummaryRow(builder, "Werden verarbeitet", EligibleImageCount);
			builder.CloseRegion();
			builder.CloseElement();
			builder.AddMarkupContent(45, "<div class=\"small text-muted mt-3\" b-o0jni1k9rf>Die Bildauswahl erfolgt vorab direkt in der Bilderliste mit <code b-o0jni1k9rf>Shift</code> und <code b-o0jni1k9rf>Strg</code>.</div>");
			builder.CloseElement();

			builder.OpenElement(50, "div");
			builder.AddAttribute(51, "class", "zp-ai-alt-text-batch-dialog__side");
			builder.AddAttribute(52, ScopeAttribute);

			builder.OpenElement(53, "div");
			builder.AddAttribute(54, "class", "zp-form-control");
			builder.AddAttribute(55, ScopeAttribute);
			builder.OpenComponent<DxComboBox<string, string>>(56);
			builder.AddComponentParameter(57, "Data", (IEnumerable<string>)LanguageList);
			builder.AddComponentParameter(58, "AllowUserInput", false);
			builder.AddComponentParameter(59, "NullText", "");
			builder.AddComponentParameter(60, "CssClass", "w-100");
			// Binding through SelectedLanguage means that choosing a language re-reads existing
			// alt texts and updates the summary counts.
			builder.AddComponentParameter(61, "Value", SelectedLanguage);
			builder.AddComponentParameter(62, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SelectedLanguage = value));
			builder.AddComponentParameter(63, "ValueExpression", (Expression<Func<string>>)(() => SelectedLanguage));
			builder.CloseComponent();
			builder.AddMarkupContent(64, "<label b-o0jni1k9rf>Zielsprache</label>");
			builder.CloseElement();

			if (HasTokenSummary == true)
			{
				builder.OpenElement(65, "div");
				builder.AddAttribute(66, "class", "zp-ai-alt-text-batch-dialog__token-hint");
				builder.AddAttribute(67, ScopeAttribute);
				builder.AddContent(68, AvailableTokensDisplay);
				builder.CloseElement();
			}

			builder.OpenElement(69, "div");
			builder.AddAttribute(70, "class", "form-check form-switch mb-0");
			builder.AddAttribute(71, ScopeAttribute);
			builder.OpenElement(72, "input");
			builder.AddAttribute(73, "id", "AiImageAltTextBatchOnlyMissing");
			builder.AddAttribute(74, "class", "form-check-input");
			builder.AddAttribute(75, "type", "checkbox");
			// Two-way binding of the switch; a change updates the eligible count and the overwrite
			// warning on the next render.
			builder.AddAttribute(76, "checked", BindConverter.FormatValue(OnlyMissingAltTexts));
			builder.AddAttribute(77, "onchange", EventCallback.Factory.CreateBinder<bool>(this, value => OnlyMissingAltTexts = value, OnlyMissingAltTexts));
			builder.SetUpdatesAttributeName("checked");
			builder.AddAttribute(78, ScopeAttribute);
			builder.CloseElement();
			builder.AddMarkupContent(79, "<label class=\"form-check-label\" for=\"AiImageAltTextBatchOnlyMissing\" b-o0jni1k9rf>Nur fehlende Alt-Texte erzeugen</label>");
			builder.CloseElement();

			// With only-missing off, saving overwrites existing alt texts in the chosen language.
			if (OnlyMissingAltTexts == false)
			{
				builder.AddMarkupContent(80, "<div class=\"alert alert-warning py-2 px-3 mb-0\" role=\"alert\" b-o0jni1k9rf>Vorhandene Alt-Texte in der gewählten Sprache werden beim Übernehmen überschrieben.</div>");
			}

			if (string.IsNullOrWhiteSpace(StatusMessage) == false)
			{
				builder.OpenRegion(81);
				BuildStatusAlert(builder, "AiImageAltTextBatchStatusMessage", "AiImageAltTextBatchStatusActionLink");
				builder.CloseRegion();
			}

			// Shown whenever no item is eligible, including while the preflight is still running.
			if (EligibleImageCount <= 0)
			{
				builder.AddMarkupContent(82, "<div class=\"alert alert-warning py-2 px-3 mb-0\" role=\"alert\" b-o0jni1k9rf>Für die aktuelle Auswahl und Sprache gibt es keine Bilder, die in diesem Lauf verarbeitet werden können.</div>");
			}

			builder.CloseElement();
			builder.CloseElement();
		}

		private static void BuildSummaryRow(RenderTreeBuilder builder, string label, int count)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-ai-alt-text-batch-dialog__summary-row");
			builder.AddAttribute(2, ScopeAttribute);
			builder.OpenElement(3, "span");
			builder.AddAttribute(4, ScopeAttribute);
			builder.AddContent(5, label);
			builder.CloseElement();
			builder.OpenElement(6, "strong");
			builder.AddAttribute(7, ScopeAttribute);
			builder.AddContent(8, FormatImageCount(count));
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// The ids are optional; the configure view passes ids, and the review view passes nulls so
		/// that only one element carries each id.
		/// </summary>
		private void BuildStatusAlert(RenderTreeBuilder builder, string? alertId, string? linkId)
		{
			builder.OpenElement(0, "div");
			if (alertId != null)
			{
				builder.AddAttribute(1, "id", alertId);
			}
			builder.AddAttribute(2, "class", "alert " + (LastOperationSucceeded ? "alert-info" : "alert-danger") + " py-2 px-3 mb-0");
			builder.AddAttribute(3, "role", "alert");
			builder.AddAttribute(4, ScopeAttribute);
			builder.OpenElement(5, "div");
			builder.AddAttribute(6, ScopeAttribute);
			builder.AddContent(7, StatusMessage);
			builder.CloseElement();
			if (HasStatusActionLink == true)
			{
				builder.OpenElement(8, "div");
				builder.AddAttribute(9, "class", "mt-2");
				builder.AddAttribute(10, ScopeAttribute);
				builder.OpenElement(11, "a");
				if (linkId != null)
				{
					builder.AddAttribute(12, "id", linkId);
				}
				builder.AddAttribute(13, "href", "#");
				builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecuteOnlineCommand(StatusActionLinkCommand)));
				builder.AddEventPreventDefaultAttribute(15, "onclick", true);
				builder.AddAttribute(16, ScopeAttribute);
				builder.AddContent(17, StatusActionLinkText);
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();
		}

		/// <summary>
		/// Static and shared by the generating and applying phases; the caller supplies the texts,
		/// the percentage and the list of items to show.
		/// </summary>
		private static void BuildProgressPhase(
			RenderTreeBuilder builder,
			string spinnerText,
			string headline,
			string subline,
			int progressPercent,
			string progressStyle,
			IEnumerable<BatchItemState> items)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-ai-alt-text-batch-dialog__phase");
			builder.AddAttribute(2, ScopeAttribute);

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-ai-alt-text-batch-dialog__phase-panel border");
			builder.AddAttribute(5, ScopeAttribute);
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "zp-ai-alt-text-batch-dialog__phase-spinner");
			builder.AddAttribute(8, ScopeAttribute);
			builder.OpenComponent<LoadingSpinner>(9);
			builder.AddComponentParameter(10, "AlternativeText", spinnerText);
			builder.AddComponentParameter(11, "CssClass", "zp-loading-panel-spinner zp-ai-alt-text-batch-dialog__phase-loading");
			builder.CloseComponent();
			builder.CloseElement();
			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "zp-ai-alt-text-batch-dialog__phase-content");
			builder.AddAttribute(14, ScopeAttribute);
			builder.OpenElement(15, "div");
			builder.AddAttribute(16, "class", "fw-semibold");
			builder.AddAttribute(17, ScopeAttribute);
			builder.AddContent(18, headline);
			builder.CloseElement();
			builder.OpenElement(19, "div");
			builder.AddAttribute(20, "class", "small text-muted");
			builder.AddAttribute(21, ScopeAttribute);
			builder.AddContent(22, subline);
			builder.CloseElement();
			builder.OpenElement(23, "div");
			builder.AddAttribute(24, "class", "progress zp-ai-alt-text-batch-dialog__progress mt-3");
			builder.AddAttribute(25, "role", "progressbar");
			builder.AddAttribute(26, "aria-valuemin", "0");
			builder.AddAttribute(27, "aria-valuemax", "100");
			builder.AddAttribute(28, "aria-valuenow", progressPercent);
			builder.AddAttribute(29, ScopeAttribute);
			builder.OpenElement(30, "div");
			builder.AddAttribute(31, "class", "progress-bar");
			builder.AddAttribute(32, "style", progressStyle);
			builder.AddAttribute(33, ScopeAttribute);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(34, "div");
			builder.AddAttribute(35, "class", "zp-ai-alt-text-batch-dialog__status-list border");
			builder.AddAttribute(36, ScopeAttribute);
			builder.OpenElement(37, "div");
			builder.AddAttribute(38, "class", "zp-ai-alt-text-batch-dialog__status-scroll zp-scrollbar");
			builder.AddAttribute(39, ScopeAttribute);
			// One region per item, so every row can reuse the same sequence numbers.
			foreach (var item in items)
			{
				builder.OpenRegion(40);
				BuildStatusRow(builder, item);
				builder.CloseRegion();
			}
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		private static void BuildStatusRow(RenderTreeBuilder builder, BatchItemState item)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-ai-alt-text-batch-dialog__status-row");
			builder.AddAttribute(2, ScopeAttribute);
			builder.OpenRegion(3);
			BuildThumbnail(builder, item);
			builder.CloseRegion();
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "flex-grow-1 min-w-0");
			builder.AddAttribute(6, ScopeAttribute);
			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "d-flex align-items-start justify-content-between gap-3");
			builder.AddAttribute(9, ScopeAttribute);
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "fw-semibold text-truncate");
			builder.AddAttribute(12, ScopeAttribute);
			builder.AddContent(13, item.FileName);
			builder.CloseElement();
			builder.OpenElement(14, "span");
			builder.AddAttribute(15, "class", "badge " + GetStatusBadgeCssClass(item));
			builder.AddAttribute(16, ScopeAttribute);
			builder.AddContent(17, GetStatusText(item));
			builder.CloseElement();
			builder.CloseElement();
			if (string.IsNullOrWhiteSpace(item.StatusMessage) == false)
			{
				builder.OpenElement(18, "div");
				builder.AddAttribute(19, "class", "small " + GetStatusMessageCssClass(item) + " mt-1");
				builder.AddAttribute(20, ScopeAttribute);
				builder.AddContent(21, item.StatusMessage);
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
		}

		private static void BuildThumbnail(RenderTreeBuilder builder, BatchItemState item)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-ai-alt-text-batch-dialog__thumb border");
			builder.AddAttribute(2, ScopeAttribute);
			if (string.IsNullOrWhiteSpace(item.PreviewUrl) == false)
			{
				builder.OpenElement(3, "img");
				builder.AddAttribute(4, "src", item.PreviewUrl);
				// An empty alt attribute marks the thumbnail as decorative, since the file name is
				// shown next to it.
				builder.AddAttribute(5, "alt");
				builder.AddAttribute(6, ScopeAttribute);
				builder.CloseElement();
			}
			else
			{
				builder.AddMarkupContent(7, "<i class=\"bi bi-image text-muted\" b-o0jni1k9rf></i>");
			}
			builder.CloseElement();
		}

		private void BuildReviewPhase(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-ai-alt-text-batch-dialog__review");
			builder.AddAttribute(2, ScopeAttribute);

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "d-flex align-items-start justify-content-between gap-3");
			builder.AddAttribute(5, ScopeAttribute);
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, ScopeAttribute);
			builder.AddMarkupContent(8, "<div class=\"zp-ai-alt-text-batch-dialog__section-title\" b-o0jni1k9rf>Prüfen und übernehmen</div>");
			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "class", "small text-muted");
			builder.AddAttribute(11, ScopeAttribute);
			builder.AddContent(12, ReviewSummaryText);
			builder.CloseElement();
			builder.CloseElement();
			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "small text-muted text-end");
			builder.AddAttribute(15, ScopeAttribute);
			builder.AddContent(16, ProviderPathText);
			builder.CloseElement();
			builder.CloseElement();

			if (string.IsNullOrWhiteSpace(StatusMessage) == false)
			{
				builder.OpenRegion(17);
				BuildStatusAlert(builder, null, null);
				builder.CloseRegion();
			}

			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "class", "zp-ai-alt-text-batch-dialog__review-list border");
			builder.AddAttribute(20, ScopeAttribute);
			// Taken once per render because VisibleReviewItems builds a new list on each access.
			var reviewItems = VisibleReviewItems;
			if (reviewItems.Count == 0)
			{
				builder.AddMarkupContent(21, "<div class=\"zp-ai-alt-text-batch-dialog__empty\" b-o0jni1k9rf>Keine erzeugten Vorschläge vorhanden.</div>");
			}
			else
			{
				builder.OpenElement(22, "div");
				builder.AddAttribute(23, "class", "zp-ai-alt-text-batch-dialog__review-scroll zp-scrollbar");
				builder.AddAttribute(24, ScopeAttribute);
				foreach (var item in reviewItems)
				{
					builder.OpenRegion(25);
					BuildReviewRow(builder, item);
					builder.CloseRegion();
				}
				builder.CloseElement();
			}
			builder.CloseElement();

			builder.CloseElement();
		}

		/// <summary>
		/// The checkbox and textarea are enabled only for Success items and bind straight to the
		/// item, so MarkedCount and the apply button text follow every change.
		/// </summary>
		private void BuildReviewRow(RenderTreeBuilder builder, BatchItemState item)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-ai-alt-text-batch-dialog__review-row");
			builder.AddAttribute(2, ScopeAttribute);

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-ai-alt-text-batch-dialog__review-select");
			builder.AddAttribute(5, ScopeAttribute);
			builder.OpenElement(6, "input");
			builder.AddAttribute(7, "class", "form-check-input");
			builder.AddAttribute(8, "type", "checkbox");
			builder.AddAttribute(9, "disabled", !item.CanToggleApply);
			builder.AddAttribute(10, "checked", BindConverter.FormatValue(item.Apply));
			builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder<bool>(this, value => item.Apply = value, item.Apply));
			builder.SetUpdatesAttributeName("checked");
			builder.AddAttribute(12, ScopeAttribute);
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenRegion(13);
			BuildThumbnail(builder, item);
			builder.CloseRegion();

			builder.OpenElement(14, "div");
			builder.AddAttribute(15, "class", "zp-ai-alt-text-batch-dialog__review-main");
			builder.AddAttribute(16, ScopeAttribute);
			builder.OpenElement(17, "div");
			builder.AddAttribute(18, "class", "d-flex align-items-start justify-content-between gap-3");
			builder.AddAttribute(19, ScopeAttribute);
			builder.OpenElement(20, "div");
			builder.AddAttribute(21, ScopeAttribute);
			builder.OpenElement(22, "div");
			builder.AddAttribute(23, "class", "fw-semibold");
			builder.AddAttribute(24, ScopeAttribute);
			builder.AddContent(25, item.FileName);
			builder.CloseElement();
			builder.OpenElement(26, "div");
			builder.AddAttribute(27, "class", "small text-muted");
			builder.AddAttribute(28, ScopeAttribute);
			builder.AddContent(29, GetReviewMetaText(item));
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();

			if (string.IsNullOrWhiteSpace(item.StatusMessage) == false)
			{
				builder.OpenElement(30, "div");
				builder.AddAttribute(31, "class", "small " + GetStatusMessageCssClass(item) + " mt-2");
				builder.AddAttribute(32, ScopeAttribute);
				builder.AddContent(33, item.StatusMessage);
				builder.CloseElement();
			}

			if (item.Warnings.Count > 0)
			{
				builder.OpenElement(34, "div");
				builder.AddAttribute(35, "class", "small text-warning mt-2");
				builder.AddAttribute(36, ScopeAttribute);
				foreach (var warning in item.Warnings)
				{
					builder.OpenElement(37, "div");
					builder.AddAttribute(38, ScopeAttribute);
					builder.AddContent(39, warning);
					builder.CloseElement();
				}
				builder.CloseElement();
			}

			builder.AddMarkupContent(40, "<div class=\"small text-muted mt-2\" b-o0jni1k9rf>Bisheriger Alt-Text</div>");
			builder.OpenElement(41, "div");
			builder.AddAttribute(42, "class", "zp-ai-alt-text-batch-dialog__existing-text");
			builder.AddAttribute(43, ScopeAttribute);
			builder.AddContent(44, GetExistingAltTextText(item));
			builder.CloseElement();

			builder.AddMarkupContent(45, "<div class=\"small text-muted mt-2\" b-o0jni1k9rf>KI-Vorschlag bearbeiten</div>");
			builder.OpenElement(46, "textarea");
			builder.AddAttribute(47, "class", "form-control form-control-sm");
			builder.AddAttribute(48, "disabled", !item.CanEditGeneratedAltText);
			builder.AddAttribute(49, "value", BindConverter.FormatValue(item.GeneratedAltText));
			// The text updates on every keystroke; clearing it makes CanBeApplied false, so the
			// item drops out of MarkedCount even while it stays ticked.
			builder.AddAttribute(50, "oninput", EventCallback.Factory.CreateBinder<string>(this, value => item.GeneratedAltText = value, item.GeneratedAltText));
			builder.SetUpdatesAttributeName("value");
			builder.AddAttribute(51, ScopeAttribute);
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		/// <summary>
		/// The buttons depend on the phase; the cancel handlers differ because the busy phases
		/// cancel work, while the idle phases close the dialog.
		/// </summary>
		private void BuildFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-grow-1 align-items-center justify-content-between gap-3");
			builder.AddAttribute(2, ScopeAttribute);
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "small text-muted");
			builder.AddAttribute(5, ScopeAttribute);
			builder.AddContent(6, FooterText);
			builder.CloseElement();
			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "d-flex gap-2");
			builder.AddAttribute(9, ScopeAttribute);

			switch (CurrentPhase)
			{
				case BatchPhase.Configure:
					if (IsAiUnavailableForEdition == false)
					{
						builder.OpenRegion(10);
						BuildFooterButton(builder, "AiImageAltTextBatchGenerateButton", "btn btn-primary", !CanGenerate, GenerateAltTextsAsync, "Vorschläge erzeugen");
						builder.CloseRegion();
					}
					builder.OpenRegion(11);
					// A null disabled value leaves the attribute out, so this button can always be
					// clicked.
					BuildFooterButton(builder, "AiImageAltTextBatchCancelButton", "btn btn-secondary", null, HidePopupCancel, IsAiUnavailableForEdition ? "Schließen" : "Abbrechen");
					builder.CloseRegion();
					break;
				case BatchPhase.Generating:
					builder.OpenRegion(12);
					// Disabled once a cancel has been requested, so RequestCancelAsync is not
					// triggered twice from the UI.
					BuildFooterButton(builder, "AiImageAltTextBatchGeneratingCancelButton", "btn btn-secondary", cancelRequested, RequestCancelAsync, cancelRequested ? CancellingProgressText : "Abbrechen");
					builder.CloseRegion();
					break;
				case BatchPhase.Review:
					builder.OpenRegion(13);
					BuildFooterButton(builder, "AiImageAltTextBatchApplyButton", "btn btn-primary", !CanApply, ApplyAltTextsAsync, ApplyButtonText);
					builder.CloseRegion();
					builder.OpenRegion(14);
					BuildFooterButton(builder, "AiImageAltTextBatchReviewCancelButton", "btn btn-secondary", null, HidePopupCancel, "Abbrechen");
					builder.CloseRegion();
					break;
				case BatchPhase.Applying:
					builder.OpenRegion(15);
					BuildFooterButton(builder, "AiImageAltTextBatchApplyingCancelButton", "btn btn-secondary", cancelRequested, RequestCancelAsync, cancelRequested ? CancellingProgressText : "Abbrechen");
					builder.CloseRegion();
					break;
			}

			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// The disabled attribute is written only when a value is given; the click handler is
		/// wrapped in an EventCallback bound to this component, so the component re-renders after
		/// the handler finishes.
		/// </summary>
		private void BuildFooterButton(RenderTreeBuilder builder, string id, string buttonCssClass, bool? disabled, Func<Task> onClick, string text)
		{
			builder.OpenElement(0, "button");
			builder.AddAttribute(1, "id", id);
			builder.AddAttribute(2, "class", buttonCssClass + " " + FooterButtonCssClass);
			builder.AddAttribute(3, "type", "button");
			if (disabled.HasValue)
			{
				builder.AddAttribute(4, "disabled", disabled.Value);
			}
			builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
			builder.AddAttribute(6, ScopeAttribute);
			builder.AddContent(7, text);
			builder.CloseElement();
		}

		/// <summary>
		/// Init-only members hold data read once when the dialog opens; settable members hold the
		/// language-dependent values and the state of the current run.
		/// </summary>
		private sealed class BatchItemState
		{
			public int ImageAssetId { get; init; }

			public WebImageAsset? ImageAsset { get; init; }

			public bool IsSvgImage { get; init; }

			public bool IsWebPImage { get; init; }

			public bool CanProcessWebPImage { get; init; }

			/// <summary>
			/// True only when the asset exists, is not an SVG, and is not a WebP unless that WebP
			/// can be processed.
			/// </summary>
			public bool IsSupportedImage => ImageAsset != null && IsSvgImage == false && (IsWebPImage == false || CanProcessWebPImage == true);

			public bool Apply { get; set; }

			public bool CanBeProcessed { get; set; }

			public long UsedTokens { get; set; }

			public BatchItemStatus Status { get; set; }

			/// <summary>
			/// Needs both a successful generation and non-blank text, edited or not.
			/// </summary>
			public bool CanBeApplied => Status == BatchItemStatus.Success && string.IsNullOrWhiteSpace(GeneratedAltText) == false;

			public bool CanToggleApply => Status == BatchItemStatus.Success;

			public bool CanEditGeneratedAltText => Status == BatchItemStatus.Success;

			public string FileName { get; init; } = string.Empty;

			public string PreviewUrl { get; init; } = string.Empty;

			public string ExistingAltText { get; set; } = string.Empty;

			public string DescriptionContext { get; set; } = string.Empty;

			public string GeneratedAltText { get; set; } = string.Empty;

			public string StatusMessage { get; set; } = string.Empty;

			public IReadOnlyList<string> Warnings { get; set; } = Array.Empty<string>();
		}

		/// <summary>
		/// Pending items move through Preparing and Generating to Success or Failed; Skipped is set
		/// before a run or when a blocked request stops the run.
		/// </summary>
		private enum BatchItemStatus
		{
			Pending,
			Preparing,
			Generating,
			Success,
			Skipped,
			Failed,
		}

		/// <summary>
		/// Configure leads to Generating and then to Review; Review leads to Applying, which ends
		/// by closing the dialog or, when cancelled, returns to Review. A cancelled generation that
		/// keeps the dialog open returns to Configure.
		/// </summary>
		private enum BatchPhase
		{
			Configure,
			Generating,
			Review,
			Applying,
		}
	}
}
