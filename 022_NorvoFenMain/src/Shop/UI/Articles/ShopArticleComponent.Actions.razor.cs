/*
 * Handles the user actions of the article edit dialog: choosing the base-price unit, importing,
 * ordering, deleting and editing images, managing options and variants, and saving and closing.
 * Image and variant edits are applied to the article at once, outside the main save. Each such
 * edit sets hasSavedChanges, refills its grid with fillImages or fillVariants and then re-renders;
 * image edits also invalidate the article's image cache first. Where the isSaving flag is raised
 * around a store step, a finally block lowers it again. Every close path goes through CloseAsync,
 * whose didOkOrCancel flag keeps the popup-closed and dispose paths from closing the modal a
 * second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using ZetaShortPaths;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Edit;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Main;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.App;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Shop.UI.ArticleOptions;
using NorvoFen.Main.Shop.UI.ArticleVariants;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.Shop.UI.CategoryDisplay;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.WebTools;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;

using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Shop.UI.Articles;

public sealed partial class ShopArticleComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Stores the chosen measurement unit and looks for the first Grundpreis group whose units
    /// contain it. If a group is found and the current base unit is blank or not in that group, the
    /// base unit and its value are replaced by the group's defaults. An unknown unit changes only
    /// the measurement unit and leaves the base unit as it is.
    /// </summary>
    private void OnMasseinheitUnitChanged(string? value)
    {
        // Nothing to update until the edit model exists.
        if (editModel == null) return;

        editModel.GrundpreisMasseinheitUnit = value;

        // Units are compared with EqualsNoCase, and the first matching group wins if several
        // contain the unit.
        var matchingGroup = ShopGrundpreisHelper.GetGroups()
            .FirstOrDefault(item => item.Units.Any(unit => unit.Unit.EqualsNoCase(value)));
        if (matchingGroup == null) return;

        // A base unit that already belongs to the matched group is kept, so switching between
        // units of one group does not overwrite the user's base-unit choice.
        if (string.IsNullOrWhiteSpace(editModel.GrundpreisBasiseinheitUnit)
            || matchingGroup.Units.All(unit => !unit.Unit.EqualsNoCase(editModel.GrundpreisBasiseinheitUnit)))
        {
            editModel.GrundpreisBasiseinheitUnit = matchingGroup.DefaultSelectBasiseinheitUnit;
            editModel.GrundpreisBasiseinheitValue = matchingGroup.DefaultSelectBasiseinheitValue;
        }
    }

    /// <summary>
    /// Imports images through the quick-import dialog into the asset category named "Shop-Artikel"
    /// and attaches them to the article. It does nothing while there is no article or the deferred
    /// tabs cannot be used yet.
    /// </summary>
    private async Task AddImagesAsync()
    {
        if (Article == null || !canUseDeferredTabs)
            return;

        var assetCategory = shopContext.Project.AssetManager.GetAssetCategoryByName("Shop-Artikel", true);
        var importedImages = await AssetManagementImagesComponentUiHelper.QuickImportImagesIntoAlbum(
            Modal,
            assetCategory,
            GenericImageSelectionTab.Computer,
            GenericImageSelectionTab.All,
            false).ConfigureAwait(true);
        // An empty result, for example when the dialog is cancelled, leaves the article untouched
        // and skips the re-render.
        if (importedImages.Length == 0)
            return;

        try
        {
            isSaving = true;
            coordinator.AddImages(Article, importedImages);
            // The cache is invalidated before fillImages, so the grid is refilled only after the
            // cache reset.
            Article.InvalidateImageCache(new App.GenericImageCachingContext(), shopContext);
            hasSavedChanges = true;
            fillImages();
        }
        catch (Exception ex)
        {
            // Failures are reported instead of rethrown, and the re-render below still runs.
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
        }

        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// Tracks the focused image row; refocusing the row with the same key skips the re-render.
    /// </summary>
    private async Task OnImageFocusedRowChanged(GridFocusedRowChangedEventArgs args)
    {
        if (args.DataItem is not ShopArticleImageEditRow row)
            return;

        if (row.Key == selectedImage?.Key)
            return;

        selectedImage = row;
        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// A double click makes the clicked row the only selected item before the properties dialog
    /// opens, because that dialog acts on the first entry of selectedImageRows.
    /// </summary>
    private async Task OnImageRowDoubleClick(GridRowClickEventArgs args)
    {
        ShopArticleImageEditRow? row = args.Grid.GetDataItem(args.VisibleIndex) as ShopArticleImageEditRow;
        if (row == null)
            return;

        selectedImage = row;
        selectedImageItems = [row];
        await OpenSelectedImagePropertiesAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// On a right-click, an already selected row keeps the current multi-selection so the menu acts
    /// on every selected image. Otherwise the clicked row alone becomes the selection in both the
    /// grid and the component fields.
    /// </summary>
    private async Task OnImageGridContextMenu(Microsoft.AspNetCore.Components.Web.MouseEventArgs e, ShopArticleImageEditRow row)
    {
        bool preserveSelection = selectedImageRows.Any(selected => selected.Key == row.Key);

        if (imagesGrid != null)
        {
            // Focus moves to the clicked row even when the selection is preserved.
            await imagesGrid.SetFocusedDataItemAsync(row).ConfigureAwait(true);
            if (!preserveSelection)
                imagesGrid.SelectDataItems([row], true);
        }

        if (!preserveSelection)
        {
            selectedImage = row;
            selectedImageItems = [row];
        }

        if (imageContextMenu != null)
            await imageContextMenu.ShowAsync(e).ConfigureAwait(true);
    }

    /// <summary>
    /// Opens the property editor for the first selected image. The refresh happens only when the
    /// dialog reports a change; a null result or no change leaves the grid untouched.
    /// </summary>
    private async Task OpenSelectedImagePropertiesAsync()
    {
        var row = selectedImageRows.FirstOrDefault();
        var asset = getImageAsset(row);
        if (Article == null || row == null || asset == null)
            return;

        // The access check returns a disposable scope that stays open for as long as the dialog is
        // shown and ends before the refresh below.
        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, asset))
        {
            var result = await EditImagePropertiesComponentHelper.ShowEditImagePropertiesComponentIntelli(Modal, asset.ID).ConfigureAwait(true);
            if (result == null || result.DidSomethingChange == false)
                return;
        }

        Article.InvalidateImageCache(new App.GenericImageCachingContext(), shopContext);
        hasSavedChanges = true;
        fillImages(row);
        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// Opens the asset management at the selected image. Because this dialog returns no change
    /// flag, the cache is invalidated and the grid refilled every time it closes.
    /// </summary>
    private async Task OpenSelectedImageManagementAsync()
    {
        var row = selectedImageRows.FirstOrDefault();
        var asset = getImageAsset(row);
        if (Article == null || row == null || asset == null)
            return;

        await AssetManagementImagesUiDevelopmentHelper.ShowImageAssetManagement(Modal, null, asset.ID).ConfigureAwait(true);
        Article.InvalidateImageCache(new App.GenericImageCachingContext(), shopContext);
        hasSavedChanges = true;
        fillImages(row);
        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// Attaches a right-click handler to each data row. Other element types and negative visible
    /// indices are skipped.
    /// </summary>
    private void OnImageGridCustomizeElement(GridCustomizeElementEventArgs args)
    {
        if (args.ElementType != GridElementType.DataRow)
            return;

        if (args.VisibleIndex < 0)
            return;

        object? item = args.Grid.GetDataItem(args.VisibleIndex);
        if (item is not ShopArticleImageEditRow row)
            return;

        // The lambda captures this row, so each handler acts on the row it was rendered for.
        args.Attributes["oncontextmenu"] = EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async e => await OnImageGridContextMenu(e, row));
    }

    /// <summary>
    /// Deletion is not started here. The method sets a flag and hides the menu, and
    /// OnImageContextMenuHidden runs the delete once the menu has closed.
    /// </summary>
    private async Task DeleteImagesFromContextMenuAsync()
    {
        if (imageContextMenu == null)
            return;

        deleteImagesAfterContextMenuHidden = true;
        await imageContextMenu.HideAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Reacts to the menu being hidden, which also happens without a delete request. The flag is
    /// cleared first, so only the hide triggered by DeleteImagesFromContextMenuAsync leads to a
    /// deletion.
    /// </summary>
    private async Task OnImageContextMenuHidden()
    {
        if (!deleteImagesAfterContextMenuHidden)
            return;

        deleteImagesAfterContextMenuHidden = false;

        try
        {
            // Waits through the JS helper until the popup with this id has closed. The delete is
            // skipped if the dialog was already closed in the meantime, and interop failures are
            // reported rather than thrown.
            await JSRuntime.InvokeVoidAsync("zpFocusGuard.waitForPopupClosed", imageContextMenuId).ConfigureAwait(true);
            if (!didOkOrCancel)
                await DeleteSelectedImagesAsync().ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Asks for confirmation with singular or plural wording, with No as the default button. Only
    /// an explicit Yes deletes all selected rows through the coordinator.
    /// </summary>
    private async Task DeleteSelectedImagesAsync()
    {
        if (Article == null)
            return;

        var rows = selectedImageRows;
        if (rows.Count <= 0)
            return;

        var result = await MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new MessageBoxComponentInformation
            {
                Text = rows.Count == 1 ? "Möchten Sie das Bild wirklich löschen?" : "Möchten Sie die Bilder wirklich löschen?",
                SweetAlertTarget = sweetAlertTargetSelector,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
            }.SetButtonText(DialogResult.Yes, rows.Count == 1 ? "Bild löschen" : "Bilder löschen")
            .SetButtonText(DialogResult.No, Resources.CancelButton)).ConfigureAwait(true);

        if (result.Result != DialogResult.Yes)
            return;

        try
        {
            isSaving = true;
            coordinator.DeleteImages(Article, rows);
            Article.InvalidateImageCache(new App.GenericImageCachingContext(), shopContext);
            hasSavedChanges = true;
            fillImages();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
        }

        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// Moves only the focused image, not the whole selection, by the given direction; how the
    /// direction value is read is up to coordinator.MoveImage. The moved row is passed to
    /// fillImages afterwards.
    /// </summary>
    private async Task MoveSelectedImageAsync(int direction)
    {
        if (Article == null || selectedImage == null)
            return;

        try
        {
            isSaving = true;
            coordinator.MoveImage(Article, selectedImage, direction);
            Article.InvalidateImageCache(new App.GenericImageCachingContext(), shopContext);
            hasSavedChanges = true;
            fillImages(selectedImage);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
        }

        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// Opens the options dialog and refills the variant grid only when it reports saved changes.
    /// NewVariantAsync also calls this method when an article has no options yet.
    /// </summary>
    private async Task ManageOptionsAsync()
    {
        if (Article == null || !canUseDeferredTabs)
            return;

        var result = await ShopArticleOptionsComponentHelper
            .ShowShopArticleOptionsComponent(Modal, Article, "Artikeloptionen", null)
            .ConfigureAwait(true);

        if (result?.SavedChanges == true)
        {
            hasSavedChanges = true;
            fillVariants();
            await InvokeAsync(StateHasChanged).ConfigureAwait(true);
        }
    }

    private async Task NewVariantAsync()
    {
        if (Article == null || !canUseDeferredTabs)
            return;

        // The `is not > 0` pattern treats both null Options and an empty list as having no
        // options.
        if (Article.Options?.Count is not > 0)
        {
            var result = await MessageBoxComponentHelper.ShowMessageBox(
                Modal,
                Swal,
                new MessageBoxComponentInformation
                {
                    Text = "Bitte erstellen Sie zuerst Optionen, bevor Sie Varianten erstellen.",
                    SweetAlertTarget = sweetAlertTargetSelector,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.OKCancel,
                    Icon = MessageBoxIcon.Information,
                    DefaultButton = MessageBoxDefaultButton.Button1,
                }.SetButtonText(DialogResult.OK, "Jetzt Optionen erstellen")
                .SetButtonText(DialogResult.Cancel, Resources.CancelButton)).ConfigureAwait(true);

            // Choosing OK opens the options dialog, but no variant is created in this call either
            // way; the user has to start a new variant again.
            if (result.Result == DialogResult.OK)
                await ManageOptionsAsync().ConfigureAwait(true);

            return;
        }

        // The new variant is added to Article.Variants and stored only after the dialog reports
        // saved changes; on cancel the initialized model is simply dropped.
        var model = new ShopArticleVariantModel().Initialize(Article, shopContext);
        var componentResult = await ShopArticleVariantComponentHelper
            .ShowShopArticleVariantComponent(Modal, model, true, "Variante anlegen")
            .ConfigureAwait(true);

        if (componentResult?.SavedChanges != true)
            return;

        try
        {
            // The variant list is created on first use when it is null.
            Article.Variants ??= [];
            Article.Variants.Add(model);
            ShopStoreHelper.ProtectStore(() => new ShopArticleVariantController(shopContext).Store(model));
            hasSavedChanges = true;
            // A fresh row wrapping the new variant's view model is passed to fillVariants.
            fillVariants(new ShopArticleVariantEditRow(model.ToViewModel(shopContext, true)));
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }

        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// The dialog works on the selected row's model itself, and that model is stored only when the
    /// dialog reports saved changes. Unlike the other actions, this path does not check Article.
    /// </summary>
    private async Task EditSelectedVariantAsync()
    {
        ShopArticleVariantEditRow? row = selectedVariantRows.FirstOrDefault();
        if (row == null)
            return;

        var result = await ShopArticleVariantComponentHelper
            .ShowShopArticleVariantComponent(Modal, row.ViewModel.Model, false, "Variante bearbeiten")
            .ConfigureAwait(true);

        if (result?.SavedChanges != true)
            return;

        try
        {
            ShopStoreHelper.ProtectStore(() => new ShopArticleVariantController(shopContext).Store(row.ViewModel.Model));
            hasSavedChanges = true;
            fillVariants(row);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }

        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// Deletes each selected variant through the controller and then removes it from the article's
    /// list. If one deletion throws, the loop stops: variants handled before it stay deleted, and
    /// the grid is not refilled because the exception skips fillVariants.
    /// </summary>
    private async Task DeleteSelectedVariantsAsync()
    {
        if (Article == null)
            return;

        var rows = selectedVariantRows;
        if (rows.Count <= 0)
            return;

        var result = await MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new MessageBoxComponentInformation
            {
                Text = rows.Count == 1
                    ? "Möchten Sie die Variante wirklich endgültig löschen?"
                    : "Möchten Sie die Varianten wirklich endgültig löschen?",
                SweetAlertTarget = sweetAlertTargetSelector,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
            }.SetButtonText(DialogResult.Yes, rows.Count == 1 ? "Variante löschen" : "Varianten löschen")
            .SetButtonText(DialogResult.No, Resources.CancelButton)).ConfigureAwait(true);

        if (result.Result != DialogResult.Yes)
            return;

        try
        {
            isSaving = true;
            var controller = new ShopArticleVariantController(shopContext);
            foreach (var row in rows)
            {
                controller.Delete(row.ViewModel.Model, null);
                Article.Variants?.Remove(row.ViewModel.Model);
            }

            hasSavedChanges = true;
            fillVariants();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
        }

        await InvokeAsync(StateHasChanged).ConfigureAwait(true);
    }

    /// <summary>
    /// Stores the article only when it is new or has unsaved draft changes; otherwise it closes
    /// straight away. A new article is stored with InitialCategory, and an existing one with a null
    /// category.
    /// </summary>
    private async Task SaveAndCloseAsync()
    {
        if (Article == null || editModel == null)
            return;

        try
        {
            isSaving = true;
            if (IsNewModel || hasUnsavedDraftChanges)
            {
                ShopCategoryModel? selectedCategory = IsNewModel ? InitialCategory : null;
                coordinator.ApplyEditModel(Article, editModel);
                coordinator.Store(Article, editModel, selectedCategory);
                Article.InvalidateImageCache(new App.GenericImageCachingContext(), shopContext);
                IsNewModel = false;
                hasSavedChanges = true;
                // After the store, a clone of the edit model becomes the new baseline and
                // IsNewModel is cleared, so a later save does not treat the article as new again.
                originalEditModel = clone(editModel);
                fillImages();
                fillVariants();
            }
        }
        catch (Exception ex)
        {
            // On failure the error is reported and the dialog stays open; the finally block still
            // lowers isSaving.
            MainHost.Instance.NotifyAboutException(ex);
            return;
        }
        finally
        {
            isSaving = false;
        }

        await CloseAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// didOkOrCancel is set first, so OnPopupClosed and DisposeAsync do not close the modal a
    /// second time. The caller receives an Ok result with SavedChanges when any step stored data,
    /// and a cancel otherwise.
    /// </summary>
    private async Task CloseAsync()
    {
        didOkOrCancel = true;
        if (hasSavedChanges)
            await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopArticleComponentResult { SavedChanges = true })).ConfigureAwait(true);
        else
            await BlazoredModal.SafeCancelAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Closes the modal when the popup is closed without going through CloseAsync.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
            await CloseAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Disposal also closes the modal if no close has happened yet.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
            await CloseAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// The with expression copies only the top level, so every collection is rebuilt here to keep
    /// the snapshot separate from later edits. For example, changing
    /// editModel.NameByLanguageCode["de"] afterwards leaves the clone's entry unchanged. The
    /// dictionaries are always rebuilt with OrdinalIgnoreCase, whatever comparer the source used.
    /// Category rows are copied field by field, and each Garan value is copied again with `with {
    /// }`.
    /// </summary>
    private static ShopArticleEditModel clone(ShopArticleEditModel source)
    {
        return source with
        {
            LegalEntities = source.LegalEntities.ToList(),
            SelectedCategoryIds = source.SelectedCategoryIds.ToHashSet(),
            CategoryRows = source.CategoryRows.Select(row => new ShopArticleCategoryEditRow
            {
                Id = row.Id,
                ParentId = row.ParentId,
                Name = row.Name,
                IsActive = row.IsActive,
                IsChecked = row.IsChecked,
            }).ToList(),
            NameByLanguageCode = new Dictionary<string, string>(source.NameByLanguageCode, StringComparer.OrdinalIgnoreCase),
            DescriptionByLanguageCode = new Dictionary<string, string>(source.DescriptionByLanguageCode, StringComparer.OrdinalIgnoreCase),
            ShortDescriptionByLanguageCode = new Dictionary<string, string>(source.ShortDescriptionByLanguageCode, StringComparer.OrdinalIgnoreCase),
            PriceByLanguageCode = new Dictionary<string, decimal>(source.PriceByLanguageCode, StringComparer.OrdinalIgnoreCase),
            NonReducedPriceByLanguageCode = new Dictionary<string, decimal>(source.NonReducedPriceByLanguageCode, StringComparer.OrdinalIgnoreCase),
            SeoNameByLanguageCode = new Dictionary<string, string>(source.SeoNameByLanguageCode, StringComparer.OrdinalIgnoreCase),
            SeoDescriptionByLanguageCode = new Dictionary<string, string>(source.SeoDescriptionByLanguageCode, StringComparer.OrdinalIgnoreCase),
            GaranByLanguageCode = source.GaranByLanguageCode.ToDictionary(item => item.Key, item => item.Value with { }, StringComparer.OrdinalIgnoreCase),
        };
    }
}
