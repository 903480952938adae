/*
 * Shows the available article page templates as selectable cards and binds the selected template's
 * name both ways through Value and ValueChanged. The first render shows a loading indicator
 * because the list is still null. After that render, fill reads the templates, selects the first
 * card, re-renders and raises FillingFinished. Clicks and the Left and Right arrow keys change the
 * selection through SelectCard, which keeps at most one card selected and reports the new name.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MoreLinq;
using System;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;

public sealed class PageStructureSelectComponent: RalvenorComponentBase
{
	private ReadPageStructureInformation pageStructures;
	private CardModel[] list;
	private ElementReference cardContainer;

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);
		if(firstRender)
		{
			await fill();
		}
	}

	/// <summary>
	/// Clears every card before marking the new one, so ValueModel finds at most one selection.
	/// Passing null leaves no card selected and reports a null name.
	/// </summary>
	private void SelectCard(CardModel selectedCard)
	{
		foreach(var c in list ?? Array.Empty<CardModel>())
		{
			c.IsSelected = false;
		}

		if(selectedCard is not null)
		{
			selectedCard.IsSelected = true;
		}

		ValueChanged.InvokeAsync(Value);
	}

	/// <summary>
	/// The selection lives only in the cards' IsSelected flags, and Value is derived from it.
	/// </summary>
	private PageStructureModel ValueModel =>
		list?.FirstOrDefault(c => c.IsSelected)?.PageStructure;

	[Parameter]
	public string Value
	{
		get => ValueModel?.Name;
		set
		{
			// Blank values and the name already selected are ignored. This keeps a bound value
			// echoed back by the parent from running SelectCard and firing ValueChanged again.
			if(!string.IsNullOrWhiteSpace(value) && ValueModel?.Name != value)
			{
				SelectCard(list?.FirstOrDefault(l => l.PageStructure.Name.EqualsNoCase(value)));
			}
		}
	}

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	[Parameter]
	public EventCallback FillingFinished { get; set; }

	private async Task fill()
	{
		var project = MainHost.Instance.Project;
		pageStructures = project.IsLoaded
			? new ScopedPageStructuresReadController(project.Context.GetFolderScopeSearchContext(project)).ReadAllArticlePageStructures()
			: new ReadPageStructureInformation();

		// Cards keep the templates' order, and each card's tab index is its position; for example,
		// the third template gets tab index 2.
		list = this.pageStructures.PageStructures?.Index().Select(ps => new CardModel { TabIndex = ps.Index, PageStructure = ps.Item }).ToArray() ?? Array.Empty<CardModel>();
		if(list.Any())
		{
			SelectCard(list.First());
		}

		await InvokeAsync(StateHasChanged);
		await FillingFinished.InvokeAsync();
	}

	private void HandleKeyDown(KeyboardEventArgs e)
	{
		// This is the position of the selected card. The arrow keys then step one card left or
		// right and stop at either end.
		var i = list?.Index().FirstOrDefault(c => c.Item.IsSelected).Index ?? -1;
		if(list == null || i == -1)
		{
			return;
		}

		if(e.Key == "ArrowLeft")
		{
			if(i > 0)
			{
				SelectCard(list[i - 1]);
			}
		}
		else if(e.Key == "ArrowRight")
		{
			if(i < list.Length - 1)
			{
				SelectCard(list[i + 1]);
			}
		}
	}

	private async Task ScrollIntoView(CardModel card)
	{
		await JSRuntime.InvokeVoidAsync("scrollToElement", card.ElementRef);
	}

	/// <summary>
	/// Sequence numbers are fixed per source position, so every card in the loop reuses 7 to 22, as
	/// the framework expects for repeated content.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if(list == null)
		{
			builder.OpenComponent<Loading>(0);
			builder.CloseComponent();
			return;
		}

		if(list.Length == 0)
		{
			builder.AddMarkupContent(1, "<div class=\"pb-4 alert alert-warning\" role=\"alert\">Keine Seitenvorlagen vorhanden.</div>");
			return;
		}

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "zp-card zp-page-templates");
		// The container is made focusable so it receives the keydown events that HandleKeyDown
		// handles.
		builder.AddAttribute(4, "tabindex", "0");
		builder.AddAttribute(5, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleKeyDown));
		builder.AddElementReferenceCapture(6, reference => cardContainer = reference);

		foreach(var card in list)
		{
			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "card " + (card.IsSelected ? "selected" : string.Empty));
			builder.AddAttribute(9, "tabindex", card.TabIndex);
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectCard(card)));
			builder.AddElementReferenceCapture(11, reference => card.ElementRef = reference);

			builder.OpenElement(12, "div");
			builder.AddAttribute(13, "class", "zp-card-img");
			builder.OpenElement(14, "img");
			builder.AddAttribute(15, "src", card.ImageSrc);
			builder.AddAttribute(16, "alt", card.Title);
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "class", "card-body");
			builder.OpenElement(20, "p");
			builder.AddAttribute(21, "class", "card-title");
			builder.AddContent(22, card.Title);
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}

		builder.CloseElement();
	}

	private sealed class CardModel
	{
		public PageStructureModel PageStructure { get; init; }
		public bool IsSelected { get; set; }

		/// <summary>
		/// Falls back to the template name when there are no settings or no UI name.
		/// </summary>
		public string Title => PageStructure.Settings?.UiName ?? PageStructure.Name;
		public string Description => PageStructure.Settings?.Description;

		string rev;
		private bool _didReadImage = false;

		public string ImageSrc
		{
			get
			{
				// The image is read at most once per card, even when it is missing or fails to
				// load, because the flag is set before the attempt. Later renders reuse the cached
				// data URI or null.
				if(_didReadImage)
				{
					return rev;
				}

				_didReadImage = true;

				if(PageStructure.PreviewImageFilePath is not null &&
						System.IO.File.Exists(PageStructure.PreviewImageFilePath))
				{
					// An image extension outside the supported list throws here, while the
					// template list is being rendered; the card then shows no preview.
					try
					{
						var imageBase64 = ZpMainImageHelper.GetImageAsBase64(PageStructure.PreviewImageFilePath);
						var mimeType = ZpMainImageHelper.GetImageMimeType(PageStructure.PreviewImageFilePath);
						rev = $"data:{mimeType};base64,{imageBase64}";
					}
					catch(Exception)
					{
						rev = null;
					}
				}

				return rev;
			}
		}

		public int TabIndex { get; init; }
		public ElementReference ElementRef { get; set; }
	}
}
