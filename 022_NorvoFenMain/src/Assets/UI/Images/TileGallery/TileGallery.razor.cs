/*
 * Renders the gallery as a container holding a grid with one tile per item, followed by an
 * empty-state message when the base type reports that one is needed. Each tile carries its state
 * as CSS classes for selected, drop target and drag allowed. It wires its drag, click,
 * double-click and context-menu events to handlers in the base type, passing the tile's item.
 * Selection, drag-over state, templates and flags all come from the base, so this type only turns
 * that state into markup, and changes appear only on a re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace NorvoFen.Main.Assets.UI.Images.TileGallery;

public class TileGallery : TileGalleryBase
{
    /// <summary>
    /// Added as a valueless attribute to every element this component emits, including the
    /// placeholder, the selection toggle and its icon.
    /// </summary>
    private const string ScopeAttribute = "b-un8p6a1802";
    /// <summary>
    /// Placed between class fragments; HTML treats the line break and spaces as class separators,
    /// so only the tokens themselves matter.
    /// </summary>
    private const string LineBreak = "\r\n                        ";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-tg-container");
        builder.AddAttribute(2, ScopeAttribute);
        // Stores the rendered container element in _containerRef whenever the reference is
        // captured.
        builder.AddElementReferenceCapture(3, element => _containerRef = element);

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "zp-tg-grid");
        builder.AddAttribute(6, ScopeAttribute);

        // When Items is null the grid renders empty; whether the placeholder shows is decided
        // separately below.
        if (Items is not null)
        {
            foreach (var item in Items)
            {
                RenderItem(builder, item);
            }
        }

        builder.CloseElement();

        // The placeholder sits after the grid, inside the container. Its sequence numbers 64–67
        // follow the 7–63 range that RenderItem uses, so the two never share numbers.
        if (ShouldShowEmptyPlaceholder)
        {
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "zp-tg-empty");
            builder.AddAttribute(66, ScopeAttribute);
            builder.AddContent(67, EmptyPlaceholderText);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    private void RenderItem(RenderTreeBuilder builder, TileItem item)
    {
        // Selection and drop highlight are read on each render, so a tile's look follows
        // SelectedIds and _dragOverId only after a re-render.
        var selected = SelectedIds.Contains(item.Id);
        var isDropTarget = _dragOverId == item.Id;

        builder.OpenElement(7, "div");
        // Builds the class list from four flags. For a selected tile that is not a drop target,
        // with no toggle and dragging on, the tokens are zp-tg-item, is-selected and zp-can-drag.
        builder.AddAttribute(8, "class",
            "zp-tg-item" + LineBreak +
            (selected ? " is-selected" : "") + LineBreak +
            (ShowSelectionToggle ? " zp-tg-item-with-selection-toggle" : "") + LineBreak +
            (isDropTarget ? " is-drop-target" : "") + LineBreak +
            (AllowDragAndDrop ? " zp-can-drag" : " zp-no-drag"));
        // Gives each tile a DOM id from its item id, for example tg-item-7 for id 7.
        builder.AddAttribute(9, "id", "tg-item-" + item.Id.ToString());
        builder.AddAttribute(10, "draggable", AllowDragAndDrop ? "true" : "false");
        // Cancelling dragover lets the browser fire drop on a tile, and cancelling contextmenu
        // suppresses the browser's own menu so the gallery's handler takes over.
        builder.AddEventPreventDefaultAttribute(11, "ondragover", true);
        builder.AddEventPreventDefaultAttribute(12, "oncontextmenu", true);
        // Each lambda closes over the current loop item, so handlers report the tile they were
        // attached to; ondragend takes no item.
        builder.AddAttribute(13, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, e => OnDragStart(e, item)));
        builder.AddAttribute(14, "ondragover", EventCallback.Factory.Create<DragEventArgs>(this, e => OnDragOver(e, item)));
        builder.AddAttribute(15, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, e => OnDrop(e, item)));
        builder.AddAttribute(16, "ondragend", EventCallback.Factory.Create<DragEventArgs>(this, OnDragEnd));
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => HandleClick(e, item)));
        builder.AddAttribute(18, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => HandleDoubleClick(e, item)));
        builder.AddAttribute(19, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => HandleContextMenu(e, item)));
        builder.AddAttribute(20, "tabindex", "0");
        builder.AddAttribute(21, ScopeAttribute);
        // Keying each tile by item id lets the diff move existing tile elements when the list is
        // reordered, instead of rewriting their contents in place.
        builder.SetKey($"card:{item.Id}");

        if (ShowSelectionToggle)
        {
            builder.OpenElement(22, "button");
            builder.AddAttribute(23, "type", "button");
            builder.AddAttribute(24, "class", "zp-tg-selection-toggle " + (selected ? "is-selected" : string.Empty));
            builder.AddAttribute(25, "title", TileGalleryBase.GetSelectionToggleTitle(selected));
            builder.AddAttribute(26, "aria-label", TileGalleryBase.GetSelectionToggleTitle(selected));
            builder.AddAttribute(27, "aria-pressed", selected);
            builder.AddAttribute(28, "draggable", "false");
            // Toggles selection for this item without going through the tile's click handler.
            builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async _ => await HandleSelectionToggleClick(item)));
            // Stopping propagation keeps a click, double-click or right-click on the toggle from
            // also reaching the tile's own handlers.
            builder.AddEventStopPropagationAttribute(30, "onclick", true);
            builder.AddEventStopPropagationAttribute(31, "ondblclick", true);
            builder.AddEventStopPropagationAttribute(32, "oncontextmenu", true);
            builder.AddAttribute(33, ScopeAttribute);

            builder.OpenElement(34, "i");
            builder.AddAttribute(35, "class", TileGalleryBase.GetSelectionToggleIconCssClass(selected));
            builder.AddAttribute(36, "aria-hidden", "true");
            builder.AddAttribute(37, ScopeAttribute);
            builder.CloseElement();

            builder.CloseElement();
        }

        // A supplied ItemTemplate replaces the thumbnail and text entirely, while the selection
        // toggle above is still rendered.
        if (ItemTemplate is not null)
        {
            builder.AddContent(38, ItemTemplate(item));
        }
        else
        {
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "zp-tg-thumb");
            builder.AddAttribute(41, ScopeAttribute);

            // The thumbnail falls back in order: the image URL if it is not blank, otherwise raw
            // SVG markup, otherwise an empty thumb box.
            if (!string.IsNullOrWhiteSpace(item.ImageUrl))
            {
                builder.OpenElement(42, "img");
                builder.AddAttribute(43, "src", TileGalleryBase.BuildImageSrc(item));
                builder.AddAttribute(44, "alt", "");
                builder.AddAttribute(45, "loading", "lazy");
                builder.AddAttribute(46, "decoding", "async");
                builder.AddAttribute(47, "draggable", AllowDragAndDrop);
                builder.AddAttribute(48, ScopeAttribute);
                // Including ImageRevision in the key makes a revision change replace the img
                // element rather than update it.
                builder.SetKey($"img:{item.Id}:{item.ImageRevision}");
                builder.CloseElement();
            }
            else if (item.IconSvg != null)
            {
                // MarkupString inserts the SVG unencoded, as live markup.
                builder.AddContent(49, (MarkupString)item.IconSvg);
            }

            builder.CloseElement();
            builder.AddMarkupContent(50, LineBreak);

            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "zp-tg-text");
            builder.AddAttribute(53, ScopeAttribute);

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "zp-tg-title");
            builder.AddAttribute(56, "title", item.Title);
            builder.AddAttribute(57, ScopeAttribute);
            builder.AddContent(58, item.Title);
            builder.CloseElement();

            // The title always renders, even when empty, while the subtitle row is left out when
            // it is blank or whitespace.
            if (!string.IsNullOrWhiteSpace(item.Subtitle))
            {
                builder.OpenElement(59, "div");
                builder.AddAttribute(60, "class", "zp-tg-sub");
                builder.AddAttribute(61, "title", item.Subtitle);
                builder.AddAttribute(62, ScopeAttribute);
                builder.AddContent(63, item.Subtitle);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
