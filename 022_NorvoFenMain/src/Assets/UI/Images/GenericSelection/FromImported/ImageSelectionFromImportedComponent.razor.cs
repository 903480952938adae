/*
 * Backs the "imported" tab of an image picker, letting the user choose images from the project's
 * image assets grouped by category. On the first parameter set it picks a starting category and
 * records it on the shared Model. After that, events from the category list and the image grid
 * refill the grid, rewrite Results from the current selection and recompute canOK. When the grid
 * is not yet rendered, category requests are stored in
 * Model.FromImported_WantFillImagesForCategoryId instead. Selections go to the parent through
 * NeedUpdateUi on each change and through WantCloseWithOk on confirm, both tagged with the
 * Imported tab.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.FromImported.Content;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ImageFileVersion1 = NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromImported
{
    public sealed partial class ImageSelectionFromImportedComponent : RalvenorComponentBase
    {
        [Parameter] public GenericSelectionComponentModel? Model { get; set; }

        [Parameter] public IntermediateGenericSelectionComponentResult? Results { get; set; }

        [Parameter] public EventCallback<NeedUpdateUiEventArgs> NeedUpdateUi { get; set; }

        [Parameter] public EventCallback<WantCloseWithOkEventArgs> WantCloseWithOk { get; set; }

        [Inject] MainFormContext Context { get; set; } = default!;

        /// <summary>
        /// True only when getSelectedImageAssetIds returns at least one ID; updateUi recomputes it
        /// after every refill or selection change.
        /// </summary>
        private bool canOK;

        /// <summary>
        /// The category list is shown only when two or more categories hold images; categoryCount
        /// is set once, in initiallyFill.
        /// </summary>
        private bool shouldShowCategoryList => this.categoryCount > 1;

        private int categoryCount;

        /// <summary>
        /// Plural title in multi-select mode, singular otherwise, including when Model is null.
        /// </summary>
        private string title => this.Model?.Parameters.MultiSelect is true ? "Bilder auswählen" : "Bild auswählen";

        /// <summary>
        /// Child grid reference, null until it has rendered, which is why the category handlers
        /// check it before filling.
        /// </summary>
        private ImageAssetImagesComponent? imagesComponent;

        private void updateUi()
        {
            this.canOK = this.getSelectedImageAssetIds().Length != 0;
        }

        /// <summary>
        /// Prefers the grid's live selection. Otherwise it maps each Results item's object ID to an
        /// asset ID, turns unresolved ones into 0 and filters them out, and returns an empty array
        /// when neither source gives anything.
        /// </summary>
        private int[] getSelectedImageAssetIds()
        {
            var visible = this.imagesComponent?.GetSelectedIds();
            if (visible != null && visible.Length > 0)
                return visible;

            var store = MainHost.Instance.Project;
            return this.Results?.SelectedItems?
                .Select(item => ((WebAsset?)store.AssetManager.GetImageAssetByObjectID(item.SelectedImageAssetObjectID))?.ID ?? 0)
                .Where(id => id > 0)
                .ToArray() ?? Array.Empty<int>();
        }

        /// <summary>
        /// Asset IDs with no matching asset are skipped. In single-select mode only the first item
        /// survives: IDs [7, 9] with MultiSelect false give just the item for 7. The None check
        /// keeps First from running on an empty array.
        /// </summary>
        private ExtendedGenericImageSelectionResultItem[] updateResultsFromSelectedImageAssetIds(int[] imageAssetIds)
        {
            var store = MainHost.Instance.Project;
            var selectedAssets = imageAssetIds
                .Select(id => store.AssetManager.GetImageAssetByID(id))
                .Where(asset => asset != null)
                .Select(asset => new ExtendedGenericImageSelectionResultItem
                {
                    SelectedImageAssetObjectID = asset!.ObjectID,
                    SelectedFilePath = new FileInfo(asset.GetFilePath(ImageFileVersion1.Version2)),
                    SuggestedFileName = asset.GetVisualOutputFileName(ImageFileVersion3.Version1)
                })
                .ToArray();

            var results = (this.Model?.Parameters.MultiSelect is true || selectedAssets.None())
                ? selectedAssets
                : new[] { selectedAssets.First() };

            // Writing into Results is how the parent sees this tab's choice; the return value is
            // only a copy for callers that raise events.
            if (this.Results != null)
            {
                this.Results.SelectedTab = GenericImageSelectionTab.Imported;
                this.Results.SelectedItems = results;
            }

            return results;
        }

        private ExtendedGenericImageSelectionResultItem[] updateResultsFromCurrentSelection()
        {
            return this.updateResultsFromSelectedImageAssetIds(this.getSelectedImageAssetIds());
        }

        /// <summary>
        /// Runs once per component instance, although OnParametersSetAsync fires on every parameter
        /// update.
        /// </summary>
        private void initiallyFill()
        {
            if (this._initiallyFilled)
                return;

            this._initiallyFilled = true;

            var store = MainHost.Instance.Project;
            // Only categories with at least one image count, both for categoryCount and as
            // starting candidates.
            var availableCategories = store.AssetManager.GetAssetCategoriesByType(AssetType.Images)
                .Where(c => c.CountImages() > 0)
                .ToList();

            this.categoryCount = availableCategories.Count;

            if (this.Model != null && availableCategories.Count > 0)
            {
                // The candidates are tried in order: the earlier selection, a stored fill request,
                // the category of the preset asset, the preset category, and finally the first
                // available category. For example, SelectedCategoryId 0, no request and
                // SelectedAsset.CategoryID 4 give 4.
                var initialCategoryId = this.Model.FromImported_SelectedCategoryId > 0
                    ? this.Model.FromImported_SelectedCategoryId
                    : this.Model.FromImported_WantFillImagesForCategoryId is > 0 and var wantFill
                        ? wantFill
                        : this.Model.Parameters.SelectedAsset?.CategoryID is > 0 and var selectedCatId
                            ? selectedCatId
                            : this.Model.Parameters.Category?.ID is > 0 and var catId ? catId : availableCategories[0].ID;

                // A candidate that is not among the categories holding images, such as an emptied
                // one, falls back to the first available category.
                if (availableCategories.All(c => !(c.ID == initialCategoryId)))
                    initialCategoryId = availableCategories[0].ID;

                this.Model.FromImported_SelectedCategoryId = initialCategoryId;
                // ??= keeps a fill request that is already stored and only fills an empty slot.
                this.Model.FromImported_WantFillImagesForCategoryId ??= initialCategoryId;
            }
        }

        private bool _initiallyFilled;

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // initiallyFill must run before updateUi so that the Model's category is in place
            // before selection state is read.
            this.initiallyFill();
            this.updateUi();
        }

        private async Task OnImageAssetCategoriesReloadCategoryImages(ImageAssetCategoriesReloadCategoryImagesEventArgs args)
        {
            if (this.imagesComponent is null)
            {
                // stash value for later:
                if (this.Model is { } m)
                    m.FromImported_WantFillImagesForCategoryId = args.CategoryId;
                return;
            }

            await this.imagesComponent.FillWithCategoryImages(args.CategoryId);
            // The return value is discarded; the call is made for its update of Results.
            this.updateResultsFromCurrentSelection();
            this.updateUi();
        }

        private async Task OnImageAssetCategoriesSelectedCategoryChanged(ImageAssetCategoriesCategoryChangedEventArgs args)
        {
            if (this.imagesComponent is null)
            {
                // stash value for later:
                if (this.Model is { } m)
                    m.FromImported_WantFillImagesForCategoryId = args.CategoryId;
                return;
            }

            await this.imagesComponent.FillWithCategoryImages(args.CategoryId);
            this.updateResultsFromCurrentSelection();
            this.updateUi();
        }

        /// <summary>
        /// Confirm requests with no IDs are ignored. Results are rebuilt from the event's IDs, but
        /// canOK comes from getSelectedImageAssetIds, which reads the grid's selection first. So
        /// the close only happens if that check also finds an ID.
        /// </summary>
        private async Task OnImageAssetImagesWantCloseWithOk(ImageAssetImagesWantCloseWithOkEventArgs args)
        {
            if (args.ImageAssetIds.None())
                return;

            var results = this.updateResultsFromSelectedImageAssetIds(args.ImageAssetIds);
            this.updateUi();
            if (!this.canOK)
                return;

            await this.WantCloseWithOk.InvokeAsync(new WantCloseWithOkEventArgs()
            {
                SelectedTab = GenericImageSelectionTab.Imported,
                SelectedItems = results
            });
        }

        /// <summary>
        /// Behaves like the category-list handlers but is triggered from the grid, with the same
        /// stash-then-return path when the grid is missing.
        /// </summary>
        private async Task OnImageAssetImagesReloadCategory(ImageAssetImagesReloadCategoryEventArgs args)
        {
            if (this.imagesComponent is null)
            {
                // stash value for later:
                if (this.Model is { } m)
                    m.FromImported_WantFillImagesForCategoryId = args.CategoryId;
                return;
            }

            await this.imagesComponent.FillWithCategoryImages(args.CategoryId);
            this.updateResultsFromCurrentSelection();
            this.updateUi();
        }

        /// <summary>
        /// Unlike confirm, this handler notifies the parent even when the selection is empty, so
        /// the parent can clear its state.
        /// </summary>
        private async Task OnImageAssetImagesSelectedImageChanged(ImageAssetImagesSelectedImageChangedEventArgs args)
        {
            var results = this.updateResultsFromSelectedImageAssetIds(args.ImageAssetIds);
            this.updateUi();

            await this.NeedUpdateUi.InvokeAsync(new NeedUpdateUiEventArgs()
            {
                SelectedTab = GenericImageSelectionTab.Imported,
                SelectedItems = results
            });
        }
    }
}
