/*
 * Demonstrates the tile gallery on a routed page. OnInitialized fills a list of 48 tiles, and the
 * render tree hands that list and the selection set to the gallery along with fixed layout values.
 * The gallery's callbacks flow back into the handlers below. The click, double-click, context and
 * rename handlers only log to the console, while Delete and OnDropped edit the shared tile list in
 * place and request a re-render. The selection is held in a field that the gallery's change
 * callback replaces and that the footer prints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace NorvoFen.Main.Assets.UI.Images.TileGallery;

[Route("/gallery-demo")]
public class GalleryDemo : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "// =============================================\r\n// Datei: Example/Pages/GalleryDemo.razor (Nutzungsbeispiel)\r\n// =============================================\r\n\r\n");
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(1);
        __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
            __builder2.AddContent(3, "TileGallery Demo");
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(4, "\r\n\r\n");
        __builder.AddMarkupContent(5, "<h3>TileGallery – Demo</h3>\r\n\r\n");
        __builder.OpenComponent<TileGallery>(6);
        // The same list instance is passed on every render, so the in-place edits made by Delete
        // and OnDropped are what the gallery receives after StateHasChanged.
        __builder.AddComponentParameter(7, "Items", (object?)_photos);
        __builder.AddComponentParameter(8, "MinColumnWidthPx", (object?)200);
        __builder.AddComponentParameter(9, "ItemHeightPx", (object?)220);
        __builder.AddComponentParameter(10, "GapPx", (object?)12);
        __builder.AddComponentParameter(11, "Height", (object?)"70vh");
        __builder.AddComponentParameter(12, "AllowDragAndDrop", (object?)true);
        __builder.AddComponentParameter(13, "SelectedIds", (object?)_selected);
        // Each change replaces the field with a fresh copy of the reported set, so later changes
        // to the gallery's own set object do not alter this page's copy; the next render passes
        // the copy back in.
        __builder.AddComponentParameter(14, "SelectedIdsChanged", (object?)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.HashSet<int>>((object)this, (Action<System.Collections.Generic.HashSet<int>>)(s => _selected = new HashSet<int>(s))));
        __builder.AddComponentParameter(15, "OnItemClick", (object?)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TileItem>((object)this, (Func<TileItem, Task>)OnClick));
        __builder.AddComponentParameter(16, "OnItemDoubleClick", (object?)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TileItem>((object)this, (Func<TileItem, Task>)OnOpen));
        __builder.AddComponentParameter(17, "OnItemContextMenu", (object?)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<ContextMenuEventArgs>((object)this, (Func<ContextMenuEventArgs, Task>)OnContext));
        __builder.AddComponentParameter(18, "OnItemDropped", (object?)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TileDropEventArgs>((object)this, (Func<TileDropEventArgs, Task>)OnDropped));
        // The menu is built per tile, and each entry's click handler closes over that tile, so
        // Open, Rename and Delete act on the tile whose menu was opened.
        __builder.AddAttribute(19, "ContextMenuTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TileItem>)((it) => (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenElement(20, "ul");
            __builder2.AddAttribute(21, "class", "tg-menu-default");
            __builder2.OpenElement(22, "li");
            __builder2.AddAttribute(23, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => OnOpen(it)));
            __builder2.AddMarkupContent(24, "Öffnen");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(25, "\r\n            ");
            __builder2.OpenElement(26, "li");
            __builder2.AddAttribute(27, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => Rename(it)));
            __builder2.AddMarkupContent(28, "Umbenennen…");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(29, "\r\n            ");
            __builder2.OpenElement(30, "li");
            __builder2.AddAttribute(31, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((object)this, () => Delete(it)));
            __builder2.AddMarkupContent(32, "Löschen");
            __builder2.CloseElement();
            __builder2.CloseElement();
        })));
        __builder.CloseComponent();
        __builder.AddMarkupContent(33, "\r\n\r\n");
        __builder.OpenElement(34, "div");
        __builder.AddAttribute(35, "class", "mt-3");
        __builder.AddMarkupContent(36, "<b>Auswahl:</b> ");
        // Ids appear in the set's enumeration order, which need not match tile order or the order
        // of selection; an empty set prints nothing after the label.
        __builder.AddContent(37, string.Join(", ", _selected));
        __builder.CloseElement();
    }

    private List<TileItem> _photos = new();
    private HashSet<int> _selected = new();

    protected override void OnInitialized()
    {
        // Ids run from 1 to 48 and also seed the image URL, so each tile gets a distinct but
        // repeatable picture; every subtitle shows the same fixed 600×400 size.
        _photos = Enumerable.Range(1, 48).Select(i => new TileItem {
            Id = i,
            ImageUrl = $"https://picsum.photos/seed/{i}/600/400",
            Title = $"Bild {i}",
            Subtitle = $"{600}×{400}"
        }).ToList();
    }

    private Task OnClick(TileItem it) { Console.WriteLine($"Clicked: {it.Id}"); return Task.CompletedTask; }
    private Task OnOpen(TileItem it) { Console.WriteLine($"Open: {it.Id}"); return Task.CompletedTask; }
    private Task OnContext(ContextMenuEventArgs it) { Console.WriteLine($"Context for: {it.Item.Id}"); return Task.CompletedTask; }
    private Task Rename(TileItem it) { Console.WriteLine($"Rename: {it.Id}"); return Task.CompletedTask; }
    /// <summary>
    /// Removes by id rather than by reference, so every tile with a matching id goes; only the list
    /// changes, so the deleted id stays in the selection set.
    /// </summary>
    private Task Delete(TileItem it) { _photos.RemoveAll(p => p.Id == it.Id); StateHasChanged(); return Task.CompletedTask; }

    private Task OnDropped(TileDropEventArgs e)
    {
        Console.WriteLine($"Drop: from {e.SourceId} to {e.TargetId}");
        // A drop without a source id is ignored; only reordering within the list is handled here.
        if (!e.SourceId.HasValue) return Task.CompletedTask;
        var si = _photos.FindIndex(p => p.Id == e.SourceId);
        // FindIndex yields -1 for an id not in the list, which the check below rejects, as it also
        // rejects a drop onto the tile itself.
        var ti = _photos.FindIndex(p => p.Id == e.TargetId);
        if (si >= 0 && ti >= 0 && si != ti)
        {
            var moved = _photos[si];
            // Removing first shifts later indices down by one, so the outcome depends on
            // direction. Moving index 2 to target 5 in 48 tiles leaves 47 and inserts at 5, just
            // after the target, which is now at 4. Moving 5 to 2 inserts at 2, just before the
            // target.
            _photos.RemoveAt(si);
            // Holds the insert index within 0..Count, the range Insert accepts.
            if (ti > _photos.Count) ti = _photos.Count;
            _photos.Insert(ti, moved);
            StateHasChanged();
        }
        return Task.CompletedTask;
    }
}
