/*
 * Shows the recently edited projects as a row of selectable cards. After the first render, a
 * background task reads the controller's file list and keeps only paths that exist. On the render
 * dispatcher it then publishes the cards, preselects the requested Value or else the first card,
 * and raises FillingFinished. After that it makes each preview image and applies them one at a
 * time. Clicks, arrow keys and the Value setter all go through SelectCard, which moves the single
 * IsSelected flag and raises ValueChanged and SelectedProjectChanged. Dispose sets _disposed and
 * cancels the shared token, so background work stops and late callbacks leave the component
 * untouched.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MoreLinq.Extensions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.InsertNewPage;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.MruController;
using ZetaShortPaths;

namespace NorvoFen.Main.Websites.UI.Mru;

public sealed class MruProjectListComponent
	: RalvenorComponentBase,
		IDisposable
{
	#region constants

	/// <summary>
	/// Empty inline SVG placeholder, shown until a preview is ready and whenever no preview can be
	/// produced.
	/// </summary>
	private const string LoadingImageSrc = "data:image/svg+xml,%3Csvg xmlns='http://www.w3.org/2000/svg' width='200' height='150' viewBox='0 0 200 150'%3E%3C/svg%3E";

	#endregion constants

	#region fields

	/// <summary>
	/// Null means still loading (renders Loading), empty shows the warning, and the list order is
	/// the left/right order for arrow-key navigation.
	/// </summary>
	private List<CardModel>? list;
	private bool _fillStarted;
	private bool _disposed;
	/// <summary>
	/// Last non-blank Value that was bound. The setter can run before the cards exist, so fill
	/// reads it later to preselect the matching card.
	/// </summary>
	private string? _requestedValue;

	private ElementReference cardContainer;

	/// <summary>
	/// Shared by the fill task and preview loading; Dispose cancels it before disposing it.
	/// </summary>
	private readonly CancellationTokenSource _fillCancellationTokenSource = new();

	#endregion fields

	#region properties

	[Parameter]
	public EventCallback<OpenMruProjectEventArgs> OpenMruProject { get; set; }

	[Parameter]
	public EventCallback<SelectedProjectChangedEventArgs> SelectedProjectChanged { get; set; }

	#endregion properties

	#region other methods

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			// The fill starts only after the first render, and the _fillStarted guard keeps it
			// from starting twice.
			startFill();
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");

		if (list is null)
		{
			builder.OpenComponent<Loading>(1);
			builder.CloseComponent();
		}
		else if (list.Count <= 0)
		{
			builder.AddMarkupContent(2, "<div class=\"alert alert-warning\" role=\"alert\">Keine zuletzt bearbeiteten Projekte vorhanden.</div>");
		}
		else
		{
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-card zp-mru-projects");
			builder.AddAttribute(5, "tabindex", "0");
			// tabindex 0 lets the container take focus, so arrow keys reach HandleKeyDown.
			builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleKeyDown));
			builder.AddElementReferenceCapture(7, value => cardContainer = value);

			foreach (var card in list)
			{
				builder.OpenElement(8, "div");
				builder.AddAttribute(9, "class", "card " + (card.IsSelected ? "selected" : string.Empty));
				builder.AddAttribute(10, "tabindex", card.TabIndex);
				// Each lambda captures its own card, because a foreach variable is fresh on every
				// iteration.
				builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectCard(card)));
				builder.AddAttribute(12, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCard(card)));
				builder.AddElementReferenceCapture(13, value => card.ElementRef = value);

				// image area with action buttons
				builder.OpenElement(14, "div");
				builder.AddAttribute(15, "class", "zp-card-img");

				builder.OpenElement(16, "img");
				// Starts as the placeholder; loadPreviewImagesAsync later swaps in the real data
				// URI.
				builder.AddAttribute(17, "src", card.ImageSrc);
				builder.AddAttribute(18, "alt", card.Title);
				builder.AddAttribute(19, "loading", "lazy");
				builder.AddAttribute(20, "decoding", "async");
				builder.CloseElement();
				builder.AddMarkupContent(21, " ");

				builder.OpenElement(22, "button");
				builder.AddAttribute(23, "class", "btn btn-primary");
				builder.AddAttribute(24, "type", "button");
				builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCard(card)));
				builder.AddMarkupContent(26, "Öffnen");
				builder.CloseElement();
				builder.AddMarkupContent(27, " ");

				builder.OpenElement(28, "a");
				builder.AddAttribute(29, "class", "btn btn-primary zp-mru-delete-item");
				builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveCardFromMruList(card)));
				builder.AddAttribute(31, "title", "Aus zuletzt bearbeitete Websites entfernen");
				builder.AddMarkupContent(32, "<i class=\"bi bi-x-lg zp-btn-only-icon\"></i>");
				builder.CloseElement();
				builder.AddMarkupContent(33, " ");

				builder.OpenElement(34, "a");
				builder.AddAttribute(35, "class", "btn btn-primary zp-mru-open-folder");
				builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCardProjectFolderInWindowsExplorer(card)));
				builder.AddAttribute(37, "title", "Projektordner öffnen");
				builder.AddMarkupContent(38, "<i class=\"bi bi-folder zp-btn-only-icon\"></i>");
				builder.CloseElement();

				builder.CloseElement();
				builder.AddMarkupContent(39, " ");

				// title
				builder.OpenElement(40, "div");
				builder.AddAttribute(41, "class", "card-body");
				builder.OpenElement(42, "p");
				builder.AddAttribute(43, "class", "card-title");
				builder.AddContent(44, card.Title);
				builder.CloseElement();
				builder.CloseElement();

				builder.CloseElement();
			}

			builder.CloseElement();
		}

		builder.CloseElement();
	}

	#endregion other methods

	#region private methods

	private void startFill()
	{
		if (_fillStarted)
		{
			return;
		}

		_fillStarted = true;
		BlazorFireAndForgetTaskRunner.Run(
			"Zuletzt bearbeitete Websites laden",
			fill,
			_fillCancellationTokenSource.Token);
	}

	private void SelectCard(CardModel? selectedCard)
	{
		// deselect all other
		foreach (var card in list ?? [])
		{
			card.IsSelected = false;
		}

		// select new card
		if (selectedCard is not null)
		{
			selectedCard.IsSelected = true;
		}

		// Both callbacks are fire-and-forget. If selectedCard is null, every card is deselected
		// and Value becomes null.
		_ = ValueChanged.InvokeAsync(Value);
		_ = SelectedProjectChanged.InvokeAsync(new()
		{
			NewSelectedProject = selectedCard?.ProjectInfo,
		});
	}

	private void OpenCard(CardModel? selectedCard)
	{
		if (selectedCard is not null)
		{
			// Selecting first means the parent sees the selection change before the open request.
			SelectCard(selectedCard);

			// let's go
			_ = OpenMruProject.InvokeAsync(new()
			{
				ProjectToOpen = selectedCard.ProjectInfo,
			});
		}
	}

	private void RemoveCardFromMruList(CardModel? selectedCard)
	{
		if (selectedCard is not null)
		{
			// Removes the entry from the persisted list, if a controller exists, and then from the
			// displayed cards. If the removed card was selected, nothing stays selected and arrow
			// keys do nothing until the next click.
			MainHost.Instance.MruController?.RemoveFile(selectedCard.ProjectInfo.ProjectPath.FullName);
			list?.Remove(selectedCard);
		}
	}

	private void OpenCardProjectFolderInWindowsExplorer(CardModel? selectedCard)
	{
		var path = selectedCard?.ProjectInfo.ProjectPath.EffectiveDirectory?.FullName;

		if (path is not null)
		{
			// With shell execute, a directory path opens in the system's default folder handler.
			System.Diagnostics.Process.Start(
				new System.Diagnostics.ProcessStartInfo(path)
				{
					UseShellExecute = true,
				});
		}
	}

	private MruProjectInfoModel? ValueModel
		=> list?.FirstOrDefault(c => c.IsSelected)
			?.ProjectInfo;

	[Parameter]
	public string? Value
	{
		get => ValueModel?.ProjectPath.FullName;
		// ReSharper disable once PropertyCanBeMadeInitOnly.Global
		set
		{
			// Null or blank values are ignored, so binding null never clears the current
			// selection.
			if (!string.IsNullOrWhiteSpace(value))
			{
				_requestedValue = value;

				// This comparison is case-sensitive while the lookup below is not. For example, if
				// "C:\A" is selected and "c:\a" is set, the same card is selected again.
				if (!Equals(
					ValueModel?.ProjectPath.FullName,
					value))
				{
					// With no list yet or no match, SelectCard receives null and deselects
					// everything.
					SelectCard(
						list?.FirstOrDefault(
							l
								=> l.ProjectInfo.ProjectPath.FullName.EqualsNoCase(
									value)));
					_ = ValueChanged.InvokeAsync(value);
				}
			}
		}
	}

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	[Parameter]
	public EventCallback FillingFinished { get; set; }

	private async Task fill(CancellationToken cancellationToken)
	{
		// Runs outside the dispatcher and throws OperationCanceledException once the token is
		// cancelled.
		var cards = createCards(cancellationToken);

		await InvokeAsync(() =>
		{
			// The component may have been disposed while cards were being built.
			if (_disposed)
			{
				return;
			}

			list = cards;

			if (list.Any())
			{
				// The bound value is preselected if it matches a card; otherwise the first card is,
				// so the keyboard navigation has a starting point.
				var requestedCard = _requestedValue is null
					? null
					: list.FirstOrDefault(l => l.ProjectInfo.ProjectPath.FullName.EqualsNoCase(_requestedValue));
				SelectCard(requestedCard ?? list.First());
			}

			StateHasChanged();
		});

		// FillingFinished fires once the list is visible, before any preview image has loaded.
		await InvokeAsync(async () =>
		{
			if (!_disposed)
			{
				await FillingFinished.InvokeAsync();
			}
		});

		await loadPreviewImagesAsync(cards, cancellationToken);
	}

	private static List<CardModel> createCards(CancellationToken cancellationToken)
	{
		// A null controller or file list yields an empty card list. Cancellation is checked per
		// item, and entries whose path no longer exists are dropped.
		var items = MainHost.Instance.MruController
			?.SafeGetFiles()
			?.Select(file =>
			{
				cancellationToken.ThrowIfCancellationRequested();

				return new MruProjectInfoModel(new ZspFileOrDirectoryInfo(file));
			})
			.Where(file =>
			{
				cancellationToken.ThrowIfCancellationRequested();

				return file.ProjectPath.Exists;
			})
			.ToArray();

		// MoreLinq's Index(0) pairs each item with its position, so three projects get TabIndex 0,
		// 1 and 2 in list order.
		return items?.Index(0)
				.Select(ps => new CardModel
				{
					TabIndex = ps.Key,
					ProjectInfo = ps.Value,
				})
				.ToList()
			?? [];
	}

	private async Task loadPreviewImagesAsync(
		IReadOnlyCollection<CardModel> cards,
		CancellationToken cancellationToken)
	{
		foreach (var card in cards)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// File reading and encoding happen here, off the dispatcher; only the assignment below
			// is marshalled.
			var imageSrc = card.CreateImageSrc();

			await InvokeAsync(() =>
			{
				// Skips cards removed in the meantime by RemoveCardFromMruList, and skips
				// everything after disposal.
				if (_disposed || list?.Contains(card) != true)
				{
					return;
				}

				card.ImageSrc = imageSrc;
				StateHasChanged();
			});
		}
	}

	/// <summary>
	/// for bootstrap cards selector
	/// </summary>
	/// <param name="e"></param>
	private void HandleKeyDown(KeyboardEventArgs e)
	{
		// -1 when the list is null or no card is selected; both cases ignore the key.
		var currentSelected = list?.FindIndex(c => c.IsSelected) ?? -1;

		if (list is null || currentSelected == -1)
		{
			return;
		}

		// Only the left and right arrow keys act, and they stop at the ends. With three cards and
		// index 2 selected, ArrowRight changes nothing.
		if (e.Key == "ArrowLeft")
		{
			if (currentSelected > 0)
			{
				SelectCard(list[currentSelected - 1]);
			}
		}
		else if (e.Key == "ArrowRight")
		{
			if (currentSelected < list.Count - 1)
			{
				SelectCard(list[currentSelected + 1]);
			}
		}
	}

	private async Task ScrollIntoView(CardModel card)
	{
		await JSRuntime.InvokeVoidAsync("scrollToElement", card.ElementRef);
	}

	public void Dispose()
	{
		// Repeated Dispose calls are harmless.
		if (_disposed)
		{
			return;
		}

		_disposed = true;

		// Cancel runs before Dispose so that tasks still running observe the cancellation.
		_fillCancellationTokenSource.Cancel();
		_fillCancellationTokenSource.Dispose();
	}

	#endregion private methods

	#region model

	private sealed class CardModel
	{
		public required MruProjectInfoModel ProjectInfo { get; init; }

		public bool IsSelected { get; set; }

		public string Title => ProjectInfo.Text;

		public string? ToolTipText => ProjectInfo.ToolTipText;

		/// <summary>
		/// Falls back in order: the preview file on disk, then the in-memory PreviewImage encoded
		/// as PNG, then the placeholder. Any exception also takes the fallback path.
		/// </summary>
		public string CreateImageSrc()
		{
			try
			{
				if (ProjectInfo.PreviewImageFilePath is not null && File.Exists(ProjectInfo.PreviewImageFilePath))
				{
					var base64 = ZpMainImageHelper.GetImageAsBase64(ProjectInfo.PreviewImageFilePath);
					var mime = ZpMainImageHelper.GetImageMimeType(ProjectInfo.PreviewImageFilePath);

					return $"data:{mime};base64,{base64}";
				}

				return tryGetFallbackImageSrc()
					?? LoadingImageSrc;
			}
			catch (Exception)
			{
				return tryGetFallbackImageSrc()
					?? LoadingImageSrc;
			}
		}

		public int TabIndex { get; init; }

		public string ImageSrc { get; set; } = LoadingImageSrc;

		public ElementReference ElementRef { get; set; }

		private string? getFallbackImageSrc()
		{
			if (ProjectInfo.PreviewImage is null)
			{
				return null;
			}

			// Re-encodes the image as PNG so the data URI's MIME type always matches its content.
			using var ms = new MemoryStream();
			ProjectInfo.PreviewImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

			var base64 = Convert.ToBase64String(ms.ToArray());

			return $"data:image/png;base64,{base64}";
		}

		/// <summary>
		/// Swallows encoding errors and returns null, so callers use the placeholder instead.
		/// </summary>
		private string? tryGetFallbackImageSrc()
		{
			try
			{
				return getFallbackImageSrc();
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	#endregion model
}
