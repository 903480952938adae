/*
 * Lets the user choose an image album, that is an image asset category, and binds the chosen
 * category's object ID two-way with the parent. Setting the ID looks up the category, updates the
 * displayed selection and raises the change callback. The album list is built once on the first
 * parameter set. Import and extended selection run as idle-queue jobs that rebuild the list and
 * then select their result through SelectDiscreteAlbum, which writes the ID property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Main;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Assets.UI.Images.Other.ImageSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageAlways;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageAlbumSelect;

sealed public partial class ImageAlbumSelectComponent : RalvenorComponentBase
{
    [Inject] MainFormContext Context { get; set; } = null!;

    [Parameter] public string PlaceholderText { get; set; }
    string? imageCategoryObjectID;
    [Parameter]
    public string? ImageCategoryObjectID
    {
        get => imageCategoryObjectID;
        set
        {
            // Acts only when the value really changes (ordinal comparison), so a parent echoing
            // the same ID back does not raise the callback again.
            if (!string.Equals(imageCategoryObjectID, value))
            {
                imageCategoryObjectID = value;
                // An ID that matches no category leaves no selection, and the label falls back to
                // the no-album text.
                selectedAlbum = MainHost.Instance.Project.AssetManager.GetAssetCategoryByIDOrObjectID(value) is { } category ? new ImageAlbumInListViewModel { Album = category } : null;
                ImageCategoryObjectIDChanged.InvokeAsync(value);
            }
        }
    }

    [Parameter]
    public EventCallback<string?> ImageCategoryObjectIDChanged { get; set; }

    #region UI

    string selectedAlbumName
    {
        // The setter ignores writes, so a binding can assign to it while the label always reflects
        // selectedAlbum.
        get => selectedAlbum?.Name ?? Resources.ImageCategoryEnterUserControl_selectByID__No_album_;
        set {}
    }

    ImageAlbumInListViewModel? selectedAlbum;
    List<ImageAlbumInListViewModel> albums;
    /// <summary>
    /// Makes the album list load only on the first OnParametersSetAsync; later reloads happen only
    /// after an import or extended selection.
    /// </summary>
    bool everFilled = false;

    #endregion

    #region Initialization and UI Handling

    void updateUi()
    {
    }

    async Task initiallyFill()
    {
        // Index() pairs each category with its position, so Index follows the order returned by
        // the asset manager.
        albums = [.. MainHost.Instance.Project.AssetManager.GetAssetCategoriesByType(AssetType.Image).Index()
            .Select(c => new ImageAlbumInListViewModel { Index = c.Index, Album = c.Item })];

        await Task.CompletedTask;
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        if (!everFilled)
        {
            everFilled = true;
            await initiallyFill();
        }

        updateUi();
    }

    #endregion

    async Task ShowMenu(MouseEventArgs e)
    {
        // The menu reference is null until the markup assigns it, so a click before that does
        // nothing.
        if (menu is not null)
            await menu.ShowAsync(e.ClientX, e.ClientY);
    }

    /// <summary>
    /// Passing null clears the selection. Writing ImageCategoryObjectID then raises the change
    /// callback, and if the ID differs it replaces selectedAlbum with the looked-up category.
    /// </summary>
    async Task SelectDiscreteAlbum(WebAssetCategory? album)
    {
        if (album is null)
        {
            selectedAlbum = null; 
            ImageCategoryObjectID = null;
        }
        else
        {
            selectedAlbum = new ImageAlbumInListViewModel { Album = album };
            ImageCategoryObjectID = album.ObjectID;
        }
        // These calls come from idle-queue jobs, so the re-render is marshalled through
        // InvokeAsync.
        await InvokeAsync(StateHasChanged);
    }

    void ImportImages()
    {
        // Refills the list before selecting so a new album is in it. A null result from the import
        // clears the current selection.
        MainHost.Instance.IdleQueueProcessor.AddAsync("Import Album.", async () =>
        {
            var createdAlbum = await AssetManagementImagesComponentUiHelper.QuickImportAlbum(Modal, true);
            
            await initiallyFill();
            await SelectDiscreteAlbum(createdAlbum);
        });
    }

    /// <summary>
    /// Opens the advanced album selection dialog.
    /// </summary>
    void SelectAlbumExtended()
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync("Select Album Extended.", async () =>
        {
            // The current album is passed in as the starting category, and a null result leaves
            // the selection unchanged.
            var result = await AssetManagementImagesUiDevelopmentHelper.ShowSelectImageUi(Modal, Swal, null, new SelectImageComponentParameters
            {
                SelectionMode = AssetSelectionMode.MultiSelect,
                EnableNoneButton = false, // Not allowed for this kind of operation.
                Category = selectedAlbum?.Album
            });

            if (result is not null)
            {
                // A second job refills the list and then selects the category returned by the
                // dialog.
                MainHost.Instance.IdleQueueProcessor.AddAsync("Select Album Extended - Update Category.", async () =>
                {
                    await initiallyFill();
                    await SelectDiscreteAlbum(result.Category);
                });
            }
        });
    }

    DxContextMenu? menu;
}
