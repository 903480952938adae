/*
 * Shows the image assets of one category as tiles in a gallery, tracks which tile ids are
 * selected, and tells the parent when that selection changes. The first parameter set loads the
 * category from the model, and the parent can switch categories later by calling
 * FillWithCategoryImages. doFill converts the category's assets into tiles and picks a starting
 * selection. After each render, the current selection is compared with the set last sent to the
 * parent, and SelectedImageChanged is raised only when they differ. A click adds the tile to the
 * selection, and a double click asks the parent to close with that one id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.TileGallery;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.RuntimeAccess;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Assets.UI.Images.Other.ImageSelect.Content;

public sealed class ImageAssetImagesComponent : RalvenorComponentBase
{
    #region Variables
    //

    private int? _selectedCategoryId;
    /// <summary>
    /// Category that doFill last loaded, which checkFill compares against. It is set only when the
    /// category id is greater than zero.
    /// </summary>
    private int? _previouslySelectedCategoryId;
    /// <summary>
    /// Makes OnParametersSetAsync fill only on its first call, so later parameter updates do not
    /// reload the tiles.
    /// </summary>
    private bool _didInitiallyFill;

    private List<TileItem> _photos = [];
    /// <summary>
    /// Every change replaces the set instead of modifying it in place.
    /// </summary>
    private HashSet<int> _selected = [];
    /// <summary>
    /// Copy of the selection last sent to the parent, which keeps the after-render check from
    /// repeating a notification.
    /// </summary>
    private HashSet<int> _lastNotifiedSelection = [];

    //
    #endregion

    #region System Parameters and UI Components
    //

    [Inject]
    private MainFormContext Context { get; set; }

    /// <summary>
    /// Filled by the reference capture in BuildRenderTree.
    /// </summary>
    private TileGallery.TileGallery? grid;

    [Parameter]
    public SelectImageComponentModel Model { get; set; }

    [Parameter]
    public SelectImageComponentResult? Results { get; set; }

    [Parameter]
    public EventCallback<ImageAssetImagesSelectedImageChangedEventArgs> SelectedImageChanged { get; set; }

    [Parameter]
    public EventCallback<ImageAssetImagesReloadCategoryEventArgs> ReloadCategory { get; set; }

    [Parameter]
    public EventCallback<ImageAssetImagesWantCloseWithOkEventArgs> WantCloseWithOk { get; set; }

    //
    #endregion

    private void updateUi()
    {
    }

    public int[] GetSelectedIds()
    {
        // Returns a new array in hash-set enumeration order, not in tile order.
        return _selected.ToArray();
    }

    public async Task FillWithCategoryImages(
        int categoryId)
    {
        // An explicit category takes precedence over the model in getSelectedCategoryId, and it is
        // also copied into the model so the two agree.
        _selectedCategoryId = categoryId;

        if (Model is not null)
        {
            Model.SelectedCategoryId = categoryId;
        }

        // Reloads even when the category is unchanged, then notifies right away instead of waiting
        // for the next render.
        doFill();
        updateUi();
        await notifySelectionChangedIfNeeded();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        if (_didInitiallyFill)
        {
            return;
        }

        _didInitiallyFill = true;

        checkFill();

        updateUi();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // Picks up selection changes made by doFill or by the gallery's SelectedIdsChanged
        // callback, which is followed by a re-render.
        await notifySelectionChangedIfNeeded();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "h-100 p-4 zp-scrollbar");

        builder.OpenComponent<TileGallery.TileGallery>(2);
        builder.AddComponentParameter(3, "Items", (IEnumerable<TileItem>)_photos);
        builder.AddComponentParameter(4, "AllowDragAndDrop", true);
        builder.AddComponentParameter(5, "SelectedIds", _selected);
        builder.AddComponentParameter(
            6,
            "SelectedIdsChanged",
            EventCallback.Factory.Create<HashSet<int>>(
                this,
                s =>
                {
                    // Copies the set, so the gallery's instance is not shared with this component.
                    _selected = new HashSet<int>(s);
                }));
        builder.AddComponentParameter(
            7,
            "OnItemClick",
            EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemClick));
        builder.AddComponentParameter(
            8,
            "OnItemDoubleClick",
            EventCallback.Factory.Create<TileItem>(this, OnTileGalleryItemDoubleClick));
        builder.AddComponentReferenceCapture(
            9,
            value =>
            {
                grid = (TileGallery.TileGallery)value;
            });
        builder.CloseComponent();

        builder.CloseElement();
    }

    #region Internal implementation
    //

    private void checkFill()
    {
        // Fills when there is no model or tree data source, or when the category differs from the
        // last one loaded. For example, a model category of 5 with no previous load gives 5 !=
        // null, so it fills.
        var shouldFill = Model?.TreeDataSource is null
                         || getSelectedCategoryId() != _previouslySelectedCategoryId;

        if (!shouldFill)
        {
            return;
        }

        doFill();
    }

    private void doFill()
    {
        var categoryId = getSelectedCategoryId();
        // Zero means no category. Both lists are cleared, and the previously loaded id stays
        // unchanged.
        if (categoryId <= 0)
        {
            _photos = [];
            _selected = [];

            return;
        }

        var project = MainHost.Instance.Project;
        var assets = project.AssetManager.GetImageAssetsByCategoryID(categoryId);

        _photos = assets
            .Select(a => a.Transform(true).Transform())
            .ToList();
        _previouslySelectedCategoryId = categoryId;

        if (Model?.Parameters?.SelectedAsset is not null)
        {
            // Keeps the preselected asset if it is in this category, otherwise selects the first
            // tile, otherwise nothing. With SelectedAsset.ID 42 and tiles 7 and 42 the result is
            // {42}; with tiles 7 and 9 it is {7}.
            _selected = _photos.Any(p => p.Id == Model.Parameters.SelectedAsset.ID)
                ? [Model.Parameters.SelectedAsset.ID]
                : _photos.Count <= 0
                    ? []
                    : [_photos[0].Id];
            return;
        }

        _selected = _photos.Count <= 0
            ? []
            : [_photos[0].Id];
    }

    private IList<TileItem> getSelectedItems()
    {
        return _photos
            .Where(p => _selected.Contains(p.Id))
            .ToList();
    }

    private IList<TileItem> getSelectedNonSvgItems()
    {
        return _photos
            .Where(p =>
            {
                if (!_selected.Contains(p.Id))
                {
                    return false;
                }

                // Tiles whose Tag is not a WebImageAssetCompactViewModel are left out, as are SVG
                // images.
                return p.Tag is WebImageAssetCompactViewModel m && !m.IsSvgImage;
            })
            .ToList();
    }

    private int getSelectedCategoryId()
    {
        // An id set through FillWithCategoryImages comes first, then the model's id, then 0.
        return _selectedCategoryId
               ?? Model?.SelectedCategoryId
               ?? 0;
    }

    private async Task OnTileGalleryItemClick(
        TileItem item)
    {
        updateUi();

        // A click only ever adds an id here and never removes one.
        if (!_selected.Contains(item.Id))
        {
            _selected = [.._selected, item.Id];
        }

        // Recorded before invoking, so OnAfterRenderAsync does not send the same set again.
        _lastNotifiedSelection = [.._selected];

        await SelectedImageChanged.InvokeAsync(
            new ImageAssetImagesSelectedImageChangedEventArgs
            {
                ImageAssetIds = _selected.ToArray()
            });
    }

    private async Task OnTileGalleryItemDoubleClick(
        TileItem item)
    {
        updateUi();

        // Sends only the double-clicked id, whatever else is selected.
        await WantCloseWithOk.InvokeAsync(
            new ImageAssetImagesWantCloseWithOkEventArgs
            {
                ImageAssetIds =
                [
                    item.Id
                ]
            });
    }

    /// <summary>
    ///     Called when TileGallery selection was changed programmatically during DoFill
    ///     (e.g. first item automatically selected). Notifies parent so preview updates.
    /// </summary>
    private async Task notifySelectionChangedIfNeeded()
    {
        if (_selected.SetEquals(_lastNotifiedSelection))
        {
            return;
        }

        _lastNotifiedSelection = [.._selected];

        await SelectedImageChanged.InvokeAsync(
            new ImageAssetImagesSelectedImageChangedEventArgs
            {
                ImageAssetIds = _selected.ToArray()
            });
    }
    //
    #endregion
}

/// <summary>
/// Event payloads carry asset ids or a category id to the parent's callbacks.
/// </summary>
public sealed class ImageAssetImagesWantCloseWithOkEventArgs : EventArgs
{
    public required int[] ImageAssetIds { get; init; }
}

public sealed class ImageAssetImagesSelectedImageChangedEventArgs : EventArgs
{
    public required int[] ImageAssetIds { get; init; }
}

public sealed class ImageAssetImagesReloadCategoryEventArgs : EventArgs
{
    public required int CategoryId { get; init; }
}
