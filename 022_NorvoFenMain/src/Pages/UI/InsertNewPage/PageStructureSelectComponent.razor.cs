using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MoreLinq;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.UI.InsertNewPage;

public sealed partial class PageStructureSelectComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
{
	private ReadPageStructureInformation? pageStructures;
	private CardModel[]? list;
	private ElementReference cardContainer;

	protected override async System.Threading.Tasks.Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	/// <summary>
	/// The list is filled after the first render rather than in OnInitializedAsync, so the loading
	/// placeholder shows while page structures are read.
	/// </summary>
	protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			await fill();
		}
	}

	/// <summary>
	/// Clears every card before marking the given one, so at most one card is ever selected;
	/// passing null leaves none selected.
	/// </summary>
	private void SelectCard(CardModel? selectedCard)
	{
		var cards = list ?? System.Array.Empty<CardModel>();

		foreach (var card in cards)
		{
			card.IsSelected = false;
		}

		if (selectedCard != null)
		{
			selectedCard.IsSelected = true;
		}

		ValueChanged.InvokeAsync(Value);
	}

	private RuntimeBusinessLogic.Webbing.Pages.Structure.PageStructureModel? ValueModel
		=> list?
			.FirstOrDefault(c => c.IsSelected)?
			.PageStructure;

	/// <summary>
	/// currently selected value is defined by <see cref="ValueChanged"/>. So it must be registered and handled outside of this component
	/// </summary>
	[Parameter]
	public string? Value
	{
		get => ValueModel?.Name;
		set
		{
			// Blank values and the already selected name are ignored, which keeps SelectCard and
			// ValueChanged from firing again when the parent echoes the value back.
			if (!string.IsNullOrWhiteSpace(value) && (ValueModel?.Name != value))
			{
				// Matching is case-insensitive; an unknown name matches no card and so clears the
				// selection.
				SelectCard(list?.FirstOrDefault(l => l.PageStructure.Name.EqualsNoCase(value)));
			}
		}
	}

	/// <summary>
	/// this can't be read - so this must be handled outside of this component
	/// </summary>
	[Parameter]
	public EventCallback<string?> ValueChanged
	{
		get; set;
	}

	[Parameter]
	public EventCallback FillingFinished
	{
		get; set;
	}

	private async System.Threading.Tasks.Task fill()
	{
		NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project = NorvoFen.Main.AppHost.MainHost.Instance.Project;

		// read page structures
		pageStructures = project.IsLoaded
			? new ScopedPageStructuresReadController(project.Context.GetFolderScopeSearchContext(project)).ReadAllArticlePageStructures(logNonExistingArticlePageStructureCssClass: true)
			: new RuntimeBusinessLogic.Webbing.Pages.Structure.ReadPageStructureInformation();

		// TabIndex is the zero-based position in the list, so the first card gets tab index 0.
		list = pageStructures.PageStructures?
			.Select((item, index) => (Index: index, Item: item))
			.Select(ps => new CardModel()
			{
				TabIndex = ps.Index,
				PageStructure = ps.Item
			})
			.ToArray()
			?? System.Array.Empty<CardModel>();

		// The first card is preselected so that Value is never null once at least one template
		// exists.
		if (list.Any())
		{
			SelectCard(list.First());
		}

		// StateHasChanged is needed because fill runs from OnAfterRenderAsync, after rendering has
		// already finished.
		await InvokeAsync(StateHasChanged);

		await FillingFinished.InvokeAsync();
	}

	private void HandleKeyDown(KeyboardEventArgs e)
	{
		// Using the list indexes of card models actually requires that this is a single column layout. If we want to make multiple columns possible
		// left and right should skip cards directly left and right and also down and up should then navigate to the next/previous possible row.
#pragma warning disable MA0118 // Either Single, Count, First or other Link methods should be used to access the item.
		int selectedIndex = list?.Select((item, index) => (Index: index, Item: item)).FirstOrDefault(c => c.Item.IsSelected).Index ?? -1;
#pragma warning restore MA0118 // Either Single, Count, First or other Link methods should be used to access the item.

		// Key presses are ignored until the list is filled and a card is selected.
		if (list is null || selectedIndex == -1)
			return;

		if (e.Key == "ArrowLeft") // arrow left
		{
			// Navigation stops at both ends; it does not wrap around.
			if (selectedIndex > 0)
				SelectCard(list[selectedIndex - 1]);
		}
		else if (e.Key == "ArrowRight") // arrow right
		{
			if (selectedIndex < list.Length - 1)
				SelectCard(list[selectedIndex + 1]);
		}
	}

	private async System.Threading.Tasks.Task ScrollIntoView(CardModel card)
	{
		await JSRuntime.InvokeVoidAsync("scrollToElement", card.ElementRef);
	}

	/// <summary>
	/// View model for one template card, holding its selection state and rendered element
	/// reference.
	/// </summary>
	private sealed class CardModel
	{
		public required RuntimeBusinessLogic.Webbing.Pages.Structure.PageStructureModel PageStructure { get; init; }
		public bool IsSelected { get; set; }

		public string Title =>
			PageStructure.Settings?.UiName
			?? PageStructure.Name;

		public string? Description =>
			PageStructure.Settings?.Description;

		private string? _imageSrc;
		private bool _didReadImage;
		public string? ImageSrc
		{
			get
			{
				// The preview file is read at most once per card, even when it is missing, because
				// the flag is set before the check.
				if (_didReadImage)
					return _imageSrc;

				_didReadImage = true;
				var imagePath = PageStructure.PreviewImageFilePath;
				if (imagePath != null && File.Exists(imagePath))
				{
					// An image extension outside the supported list throws; the card then shows no
					// preview.
					try
					{
						var base64 = ZpMainImageHelper.GetImageAsBase64(imagePath);
						var mimeType = ZpMainImageHelper.GetImageMimeType(imagePath);
						// Embeds the image as a data URI, for example "data:image/png;base64,..." for
						// a .png preview.
						_imageSrc = $"data:{mimeType};base64,{base64}";
					}
					catch (Exception)
					{
						_imageSrc = null;
					}
				}
				return _imageSrc;
			}
		}
		public int TabIndex { get; init; }

		public ElementReference ElementRef { get; set;}
	}
}
