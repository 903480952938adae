/*
 * Shows up to six recently used projects as selectable cards and reports selection and open
 * requests to the parent through callbacks. The list loads after the first render from the host's
 * MRU controller, so that first render shows a loading indicator. Each CardModel carries its own
 * IsSelected flag. SelectCard clears every flag, sets one, then raises ValueChanged and
 * SelectedProjectChanged, and OpenCard also raises OpenMruProject. The Value parameter maps to the
 * selected project's full path, and a path set before loading is stored so fill can select it
 * later.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MoreLinq.Extensions;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.Project.Creation;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Websites.Mru;

public sealed class MruProjectListComponent : RalvenorComponentBase
{
    [Parameter]
    public EventCallback<OpenMruProjectEventArgs> OpenMruProject { get; set; }

    /// <summary>
    /// Null until fill runs, and the render tree then shows the loading indicator; fill leaves an
    /// empty array when there are no existing MRU files.
    /// </summary>
    CardModel[]? list;
    /// <summary>
    /// Keeps the last non-blank path given to Value so fill can select its card, because the setter
    /// can run before list exists.
    /// </summary>
    string? _requestedValue;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // Runs only once; the re-render comes from fill itself.
            await fill();
        }
    }

    /// <summary>
    /// At most one card is selected after this, and a null argument leaves none selected. The
    /// callbacks are started but not awaited.
    /// </summary>
    void SelectCard(CardModel? selectedCard)
    {
        foreach (CardModel card in list ?? Array.Empty<CardModel>())
        {
	        card.IsSelected = false;
        }

        if (selectedCard != null)
        {
            selectedCard.IsSelected = true;
        }

        // Value now reads the newly selected card's path, or null.
        ValueChanged.InvokeAsync(Value);

        this.SelectedProjectChanged.InvokeAsync(new SelectedProjectChangedEventArgs
        {
            NewSelectedProject = selectedCard?.ProjectInfo,
        });
    }

    void OpenCard(CardModel? selectedCard)
    {
        if (selectedCard != null)
        {
            SelectCard(selectedCard);

            this.OpenMruProject.InvokeAsync(new OpenMruProjectEventArgs
            {
                ProjectToOpen = selectedCard.ProjectInfo,
            });
        }
    }

    /// <summary>
    /// Null when the list is not loaded or no card is selected.
    /// </summary>
    private MruProjectInfo3? ValueModel => list?.FirstOrDefault(c => c.IsSelected == true)?.ProjectInfo;

    [Parameter]
    public string? Value
    {
        get => ValueModel?.ProjectPath.FullName;
        set
        {
            // Blank values and the already-selected path are ignored.
            if (!string.IsNullOrWhiteSpace(value) && ValueModel?.ProjectPath.FullName != value)
            {
                _requestedValue = value;
                // With no list or no matching card this clears the selection, so ValueChanged
                // fires with null and then with the requested path.
                this.SelectCard(list?.FirstOrDefault(l => l.ProjectInfo.ProjectPath.FullName.EqualsNoCase(value)));
                this.ValueChanged.InvokeAsync(value);
            }
        }
    }


    [Parameter]
    public EventCallback<string?> ValueChanged { get; set; }

	[Parameter]
	public EventCallback<SelectedProjectChangedEventArgs> SelectedProjectChanged { get; set; }

    [Parameter]
    public EventCallback FillingFinished { get; set; }

	async Task fill()
    {
        // When the controller is null, files is null and list becomes an empty array.
        var mruFiles = MainHost.Instance.MruController?.SafeGetFiles();

        // Missing paths are dropped before Take(6), so 8 entries with 2 missing still give 6
        // cards, taken in MRU order.
        var files = mruFiles?
            .Select(file => new MruProjectInfo3(new ZspFileOrDirectoryInfo(file)))
            .Where(file => file.ProjectPath.Exists)
            .Take(6)
            .ToArray();

		// MoreLinq's Index pairs each project with its position, so TabIndex runs 0, 1, 2, and so
		// on.
		this.list = files?.Index().Select(ps => new CardModel
        {
            TabIndex = ps.Key,
            ProjectInfo = ps.Value,
        }).ToArray() ?? Array.Empty<CardModel>();

        // The bound value's card is selected, else the first card, so keyboard navigation always
        // has a starting point once cards exist.
        if (this.list?.Any() == true)
        {
            this.SelectCard(this.list.FirstOrDefault(l => l.ProjectInfo.ProjectPath.FullName.EqualsNoCase(_requestedValue)) ?? this.list.First());
        }

		// fill runs from OnAfterRenderAsync, so an explicit re-render is needed to replace the
		// loading indicator with the cards.
		await this.InvokeAsync(StateHasChanged);

        await FillingFinished.InvokeAsync();
    }

    private ElementReference cardContainer;

    private void HandleKeyDown(KeyboardEventArgs e)
    {
        // Falls back to -1 only when list is null.
        var selectedIndex = list?.Index().FirstOrDefault(c => c.Value.IsSelected).Key ?? -1;

        if (list == null || selectedIndex == -1)
            return;

        // There is no wrap-around: with 3 cards and index 2 selected, ArrowRight fails 2 < 2 and
        // the selection stays.
        if (e.Key == "ArrowLeft")
        {
            if (selectedIndex > 0)
                this.SelectCard(list[selectedIndex - 1]);
        }
        else if (e.Key == "ArrowRight")
        {
            if (selectedIndex < list.Length - 1)
                this.SelectCard(list[selectedIndex + 1]);
        }
    }
    private async Task ScrollIntoView(CardModel card)
    {
        // Calls a script function by the name "scrollToElement", which has to exist in the page.
        await JSRuntime.InvokeVoidAsync("scrollToElement", card.ElementRef);
    }

    /// <summary>
    /// Sequence numbers are fixed per source position for Blazor's diffing, so each card reuses 8
    /// to 29.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");

        if (list == null)
        {
            builder.OpenComponent<Loading>(1);
            builder.CloseComponent();
        }
        else if (list.Length == 0)
        {
            builder.AddMarkupContent(2, "<div class=\"alert alert-warning\" role=\"alert\">\n\t\t\tKeine zuletzt bearbeiteten Projekelte vorhanden.\n\t\t</div>");
        }
        else
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "zp-card zp-mru-projects");
            // Tabindex 0 makes the container focusable, so it can receive the keydown events for
            // HandleKeyDown.
            builder.AddAttribute(5, "tabindex", "0");
            builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleKeyDown));
            builder.AddElementReferenceCapture(7, reference => cardContainer = reference);

            foreach (var card in list)
            {
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "card " + (card.IsSelected ? "selected" : string.Empty));
                builder.AddAttribute(10, "tabindex", card.TabIndex);
                // A single click only selects the card, while a double click or the button opens
                // it.
                builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectCard(card)));
                builder.AddAttribute(12, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCard(card)));
                // Stores the card's rendered element for ScrollIntoView to pass to script.
                builder.AddElementReferenceCapture(13, reference => card.ElementRef = reference);

                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "zp-card-img");

                builder.OpenElement(16, "img");
                builder.AddAttribute(17, "src", card.ImageSrc);
                builder.AddAttribute(18, "alt", card.Title);
                builder.CloseElement();

                builder.AddMarkupContent(19, "\n                        ");

                builder.OpenElement(20, "button");
                builder.AddAttribute(21, "class", "btn btn-primary");
                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenCard(card)));
                builder.AddMarkupContent(23, "Öffnen");
                builder.CloseElement();

                builder.CloseElement();

                builder.AddMarkupContent(24, "\n\n\t\t\t\t\t");

                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "card-body");

                builder.OpenElement(27, "p");
                builder.AddAttribute(28, "class", "card-title");
                builder.AddContent(29, card.Title);
                builder.CloseElement();

                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Wraps one project with the UI state this component needs: selection, position and a lazily
    /// built image.
    /// </summary>
    sealed class CardModel
    {
        public required MruProjectInfo3 ProjectInfo { get; init; }
        public bool IsSelected { get; set; }

        public string Title => this.ProjectInfo.Text;
        public string ToolTipText => this.ProjectInfo.ToolTipText;

		bool _didReadImage = false;

        string? imageSrc;

        public string? ImageSrc
        {
            get
            {
                if (_didReadImage)
                {
                    return imageSrc;
                }

				// Set before the file check, so the file system is read at most once per card even
				// when there is no image and ImageSrc stays null.
				_didReadImage = true;

				if (this.ProjectInfo.PreviewImageFilePath != null && File.Exists(this.ProjectInfo.PreviewImageFilePath))
	            {
		            var imageBase64 = ZpMainImageHelper.GetImageAsBase64(this.ProjectInfo.PreviewImageFilePath);
		            var mimeType = ZpMainImageHelper.GetImageMimeType(this.ProjectInfo.PreviewImageFilePath);

		            // Embeds the image bytes as a data URI, so the img tag needs no file URL.
		            this.imageSrc = $"data:{mimeType};base64,{imageBase64}";
	            }

                return imageSrc;
            }
        }

        public int TabIndex { get; init; }
        public ElementReference ElementRef { get; set; }
    }
}
