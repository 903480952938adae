using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Main.Assets.UI.Images.TileGallery;

// <summary>
// A reusable file-explorer-style tile gallery with selection and context-menu support.
// </summary>
public class TileGalleryBase : ComponentBase
{
    #region fields

    protected ElementReference _containerRef;

    protected MenuState _menu = new(false, 0, 0, null);

    protected int? _dragOverId;

    private int? _dragSourceId;

    private int? _selectionAnchorId;

    #endregion

    #region properties

    // <summary>
    // Optional template for the body of a tile.
    // </summary>
    [Parameter]
    public RenderFragment<TileItem> ItemTemplate
    {
        get; set;
    }

    // <summary>
    // Optional template for the custom context menu header.
    // </summary>
    [Parameter]
    public RenderFragment<TileItem> ContextMenuTemplate
    {
        get; set;
    }

    [Parameter]
    public EventCallback<TileItem> OnItemClick
    {
        get; set;
    }

    [Parameter]
    public EventCallback<TileItem> OnItemDoubleClick
    {
        get; set;
    }

    [Parameter]
    public EventCallback<ContextMenuEventArgs> OnItemContextMenu
    {
        get; set;
    }

    [Parameter]
    public EventCallback<TileDropEventArgs> OnItemDropped
    {
        get; set;
    }

    [Parameter]
    public EventCallback<HashSet<int>> SelectedIdsChanged
    {
        get; set;
    }

    [Parameter]
    public EventCallback<HashSet<int>> OnSelectionChanged
    {
        get; set;
    }

    [Parameter]
    public bool ShowSelectionToggle
    {
        get; set;
    }

    // <summary>
    // Optional default context-menu command handlers (control-local hooks for consumer actions).
    // </summary>
    [Parameter]
    public EventCallback<TileItem> OnItemOpen
    {
        get; set;
    }

    [Parameter]
    public EventCallback<TileItem> OnItemRename
    {
        get; set;
    }

    [Parameter]
    public EventCallback<TileItem> OnItemDelete
    {
        get; set;
    }

    [Parameter]
    [EditorRequired]
    public IEnumerable<TileItem> Items
    {
        get; set;
    } = [];

    [Parameter]
    public HashSet<int> SelectedIds
    {
        get; set;
    } = [];

    [Parameter]
    public bool AllowDragAndDrop
    {
        get; set;
    } = true;

    [Parameter]
    public int MinColumnWidthPx
    {
        get; set;
    } = 180;

    [Parameter]
    public int ItemHeightPx
    {
        get; set;
    } = 220;

    [Parameter]
    public int GapPx
    {
        get; set;
    } = 12;

    [Parameter]
    public int CornerRadiusPx
    {
        get; set;
    } = 12;

    [Parameter]
    public string Height
    {
        get; set;
    } = "70vh";

    [Parameter]
    public string CssClass
    {
        get; set;
    } = string.Empty;

    [Parameter]
    public bool ShowEmptyPlaceholder
    {
        get; set;
    } = true;

    [Parameter]
    public string EmptyPlaceholderText
    {
        get; set;
    } = "Keine Bilder vorhanden";

    protected bool ShouldShowEmptyPlaceholder
    {
        get
        {
            return ShowEmptyPlaceholder && !HasItems;
        }
    }

    private bool HasItems
    {
        get
        {
            if (Items == null)
            {
                return false;
            }

            // Collections answer through Count without being enumerated.
            if (Items is System.Collections.Generic.ICollection<TileItem> collection)
            {
                return collection.Count > 0;
            }

            // Any other sequence is enumerated only up to its first element, so lazy sources are
            // not fully run.
            using var enumerator = Items.GetEnumerator();
            return enumerator.MoveNext();
        }
    }

    #endregion

    #region methods

    // <summary>
    // Builds a `src` URL using cache-busting revision parameter (`&rev={ImageRevision}`).
    // </summary>
    protected static string BuildImageSrc(TileItem item)
    {
        var url = item.ImageUrl;

        if (string.IsNullOrWhiteSpace(url))
        {
            return string.Empty;
        }

        // Keeps an existing query string, e.g. "a.png?w=1" with revision 3 becomes
        // "a.png?w=1&rev=3", and "a.png" becomes "a.png?rev=3".
        var separator = url.Contains('?') ? '&' : '?';

        return $"{url}{separator}rev={item.ImageRevision}";
    }

    // <summary>
    // Increments the revision of every selected item and triggers re-render. Use after external mutations of selected items.
    // </summary>
    public void RefreshSelected()
    {
        if ((Items == null) || (SelectedIds == null) || (SelectedIds.Count == 0))
        {
            return;
        }

        var selectedIdSet = SelectedIds;

        foreach (var item in Items)
        {
            if (selectedIdSet.Contains(item.Id))
            {
                // Changes the item object in place, so the new revision reaches every holder of
                // the same TileItem and gives it a new src.
                item.ImageRevision++;
            }
        }

        InvokeAsync(StateHasChanged);
    }

    // <summary>
    // Increments the revision of every item and triggers re-render. Use after a global refresh.
    // </summary>
    public void RefreshAll()
    {
        if (Items == null)
        {
            return;
        }

        foreach (var item in Items)
        {
            item.ImageRevision++;
        }

        InvokeAsync(StateHasChanged);
    }

    // <summary>
    // Increments the revision of a specific item by id and triggers re-render.
    // </summary>
    public void RefreshItemById(int id)
    {
        if (Items == null)
        {
            return;
        }

        foreach (var item in Items)
        {
            if (item.Id == id)
            {
                item.ImageRevision++;
                // Only the first item with a matching id is bumped.
                break;
            }
        }

        // Re-renders even when no item matched the id.
        InvokeAsync(StateHasChanged);
    }

    // <summary>
    // Handles primary item click and applies multi-selection modifiers.
    // </summary>
    protected async Task HandleClick(MouseEventArgs e, TileItem item)
    {
        // Start from the current host-owned selection snapshot.
        var newSelection = new HashSet<int>(SelectedIds);

        // Copies the current item order so range indices stay stable during this click.
        var orderedItems = Items?.ToList() ?? [];
        // The HasValue check keeps a missing anchor from matching an item whose id is 0.
        var anchorIndex = orderedItems.FindIndex(candidate =>
            candidate.Id == _selectionAnchorId.GetValueOrDefault() && _selectionAnchorId.HasValue);
        var targetIndex = orderedItems.FindIndex(candidate => candidate.Id == item.Id);

        // Shift works as a range only while the anchor still exists in Items; otherwise the click
        // falls back to Ctrl or single mode. A range click never moves the anchor, so repeated
        // Shift-clicks grow from the same start.
        if (e.ShiftKey && (anchorIndex >= 0) && (targetIndex >= 0))
        {
            // Range mode: clear current selection unless Ctrl is also pressed.
            if (!e.CtrlKey)
            {
                newSelection.Clear();
            }

            var startIndex = System.Math.Min(anchorIndex, targetIndex);
            var endIndex = System.Math.Max(anchorIndex, targetIndex);

            // Inclusive in both directions, e.g. anchor at index 5 and click at index 2 selects
            // indices 2 to 5.
            for (var index = startIndex; index <= endIndex; index++)
            {
                newSelection.Add(orderedItems[index].Id);
            }
        }
        else if (e.CtrlKey)
        {
            // Toggle mode: add or remove the clicked item without clearing the rest.
            if (newSelection.Contains(item.Id))
            {
                newSelection.Remove(item.Id);
            }
            else
            {
                newSelection.Add(item.Id);
            }
            // WARNING: anchor is always reset to the item just toggled, even when Ctrl-click deselects that item.
            _selectionAnchorId = item.Id;
        }
        else
        {
            // Single-select mode: replace entire selection with the clicked item.
            newSelection.Clear();
            newSelection.Add(item.Id);
            _selectionAnchorId = item.Id;
        }

        // Selection callbacks fire only when the set really changed, but OnItemClick always fires.
        if (!newSelection.SetEquals(SelectedIds))
        {
            await ApplySelectionAsync(newSelection);
        }

        await OnItemClick.InvokeAsync(item);
    }

    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        // Drops an anchor whose item is no longer in Items, so Shift-click cannot range from a
        // vanished tile.
        if (_selectionAnchorId.HasValue && (Items?.Any(item => item.Id == _selectionAnchorId.Value) != true))
        {
            _selectionAnchorId = null;
        }
    }

    // <summary>
    // Handles item double-click and forwards it to host behavior.
    // </summary>
    protected Task HandleDoubleClick(MouseEventArgs e, TileItem item) =>
        OnItemDoubleClick.InvokeAsync(item);

    // <summary>
    // Handles item context-menu request and optionally re-selects right-clicked item before forwarding.
    // </summary>
    protected async Task HandleContextMenu(MouseEventArgs e, TileItem item)
    {
        // If the item isn't currently selected, replace the selection with it
        // so the named-command handlers (e.g. Delete) operate on the right target.
        if (!SelectedIds.Contains(item.Id))
        {
            var newSelection = new HashSet<int>(SelectedIds);

            if (!e.CtrlKey)
            {
                newSelection.Clear();
            }

            newSelection.Add(item.Id);
            // The right-clicked item becomes the anchor for later Shift ranges.
            _selectionAnchorId = item.Id;

            await ApplySelectionAsync(newSelection);
        }
        // Pointer position in the viewport for positioning the action popup.
        _menu = new MenuState(true, e.ClientX, e.ClientY, item);
        // Re-renders before the host callback so the popup shows without waiting for the host.
        StateHasChanged();

        await OnItemContextMenu.InvokeAsync(new ContextMenuEventArgs(item, e));
    }

    protected void CloseMenu()
    {
        // Keeps the last position and clears only the open flag and the target.
        _menu = _menu with { IsOpen = false, Target = null };
    }

    // <summary>
    // Applies selection state and sends updates through both selection callback styles.
    // </summary>
    private async Task ApplySelectionAsync(HashSet<int> newSelection)
    {
        // Update Blazor-bound set first so subsequent actions use the latest selection.
        SelectedIds = newSelection;

        // Each callback gets its own copy, so a host changing its set does not alter the gallery's
        // set or the other callback's copy.
        await SelectedIdsChanged.InvokeAsync(new HashSet<int>(newSelection));
        // Compatibility callback for hosts that listen for full-selection snapshots.
        await OnSelectionChanged.InvokeAsync(new HashSet<int>(newSelection));
    }

    protected async Task HandleSelectionToggleClick(TileItem item)
    {
        var newSelection = new HashSet<int>(SelectedIds);

        // The anchor moves to the toggled item whether it is added or removed.
        _selectionAnchorId = item.Id;

        if (newSelection.Remove(item.Id))
        {
            // The item was selected – remove it.
            // (_selectionAnchorId stays set for further range selections.)
        }
        else
        {
            // The item was not selected – select additional.
            newSelection.Add(item.Id);
        }

        await ApplySelectionAsync(newSelection);
    }

    // <summary>
    // Returns the tooltip text for the selection toggle button depending on the item selection state.
    // </summary>
    protected static string GetSelectionToggleTitle(bool isSelected)
    {
        return isSelected ? "Aus Auswahl entfernen" : "Zur Auswahl hinzufügen";
    }

    // <summary>
    // Returns the css icon class for the selection toggle button depending on the item selection state.
    // </summary>
    protected static string GetSelectionToggleIconCssClass(bool isSelected)
    {
        return isSelected ? "bi bi-check-circle-fill" : "bi bi-circle";
    }

    protected void OnDragStart(DragEventArgs e, TileItem item)
    {
        if (!AllowDragAndDrop)
        {
            return;
        }

        _dragSourceId = item.Id;
        // A new drag starts with no highlighted target.
        _dragOverId = null;
    }

    protected void OnDragOver(DragEventArgs e, TileItem over)
    {
        if (!AllowDragAndDrop)
        {
            return;
        }

        // Mark the current target without changing drop behavior in this control.
        if (_dragOverId != over.Id)
        {
            // Re-renders only when the hovered target changes, not on every dragover event.
            _dragOverId = over.Id;
            StateHasChanged();
        }
    }

    // <summary>
    // Completes drop handling by forwarding source/target ids and closing the context menu UI.
    // </summary>
    protected async Task OnDrop(DragEventArgs e, TileItem target)
    {
        if (!AllowDragAndDrop)
        {
            return;
        }

        // Null when no drag started in this gallery, for example a drop from outside; hosts
        // receive that null as SourceId.
        var src = _dragSourceId;
        _dragSourceId = null;
        _dragOverId = null;

        var args = new TileDropEventArgs(src, target.Id);
        await OnItemDropped.InvokeAsync(args);
        // Runs after the host handled the drop; CloseMenu does not re-render by itself.
        CloseMenu();
    }

    // <summary>
    // Clears transient drag-and-drop visual state after drag gesture end.
    // </summary>
    protected void OnDragEnd(DragEventArgs e)
    {
        // Clears both ids so a cancelled drag leaves no highlight or stale source for the next
        // drop.
        _dragSourceId = null;
        _dragOverId = null;
        InvokeAsync(StateHasChanged);
    }

    #endregion

    // <summary>
    // Captured menu state with derived absolute X/Y pixel strings.
    // </summary>
    protected readonly record struct MenuState(bool IsOpen, double X, double Y, TileItem Target)
    {
        /// <summary>
        /// "F0" rounds to a whole number, e.g. a ClientX of 12.6 gives "13px".
        /// </summary>
        public string Xpx => X.ToString("F0") + "px";

        public string Ypx => Y.ToString("F0") + "px";
    }
}
