/*
 * Edits a shop article inside a modal, holding all changes in an edit model until they are saved.
 * OnParametersSet builds that model once through the coordinator and snapshots a clone for the
 * dirty check. It also loads the image and variant rows and marks the category tree for a one-time
 * expansion. The computed properties read from and write to the edit model in the selected
 * language. They also derive VAT, unit and legal-entity options and enable grid actions from the
 * current selection. Grid selections are kept as object lists and narrowed to typed rows, with one
 * row mirrored as the current image or variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.UI.Articles
{
    /// <summary>
    /// Blazor-Editor für Shop-Artikel.
    /// </summary>
    public sealed partial class ShopArticleComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase, IAsyncDisposable
    {
        #region Dependencies / Controls

        /// <summary>
        /// Filled in once the tree renders; OnAfterRenderAsync uses it to expand all categories a
        /// single time after a successful load.
        /// </summary>
        private NorvoFen.Main.UI.Base.ZetaDxTreeView? categoryTree;

        private DevExpress.Blazor.DxContextMenu? imageContextMenu;
        private bool deleteImagesAfterContextMenuHidden;

        private DevExpress.Blazor.DxGrid? imagesGrid;
        private DevExpress.Blazor.DxGrid? variantsGrid;

        #endregion Dependencies / Controls

        #region State

        /// <summary>
        /// Receives any exception from building the edit model in OnParametersSet; it is caught
        /// there instead of thrown, so the component still renders.
        /// </summary>
        private Exception? loadException;
        private bool didOkOrCancel;
        private bool initialized;
        private bool hasSavedChanges;
        private bool isSaving;

        /// <summary>
        /// Guarantee legal entity kept apart from editModel; it drives effectiveNoticeText and
        /// selectedGaranRow and starts equal to editModel.SelectedLegalEntityId.
        /// </summary>
        private int? selectedGuaranteeLegalEntityId;
        /// <summary>
        /// Set only after a successful load and cleared by OnAfterRenderAsync once the tree is
        /// expanded.
        /// </summary>
        private bool expandCategoriesAfterRender;
        private ShopArticleEditModel? editModel;
        /// <summary>
        /// Snapshot taken at load time; hasUnsavedDraftChanges compares editModel against it.
        /// </summary>
        private ShopArticleEditModel? originalEditModel;

        /// <summary>
        /// Untyped selection list; selectedImageRows narrows it to image rows and selectedImage
        /// mirrors its first row.
        /// </summary>
        private IReadOnlyList<object> selectedImageItems = Array.Empty<object>();
        private ShopArticleImageEditRow? selectedImage;

        private IReadOnlyList<object> selectedVariantItems = Array.Empty<object>();
        private ShopArticleVariantEditRow? selectedVariant;

        /// <summary>
        /// Both derive from sweetAlertTargetElementId: for an id "x" this gives "x-images-menu",
        /// and sweetAlertTargetSelector gives the CSS id selector "#x".
        /// </summary>
        private string imageContextMenuId =>
            sweetAlertTargetElementId + "-images-menu";

        private string sweetAlertTargetSelector =>
            "#" + sweetAlertTargetElementId;

        #endregion State

        #region Parameters

        [CascadingParameter]
        private Blazored.Modal.BlazoredModalInstance? BlazoredModal { get; set; }

        [Parameter]
        public ShopArticleModel? Article { get; set; }

        [Parameter]
        public bool IsNewModel { get; set; }

        [Parameter]
        public string? Caption { get; set; }

        [Parameter]
        public ShopCategoryModel? InitialCategory { get; set; }

        #endregion Parameters

        #region Runtime / Services

        /// <summary>
        /// Read on every access and throws InvalidOperationException when the host has no shop
        /// context, so every member using coordinator or ShopSettingsController fails the same way.
        /// </summary>
        private ShopContext shopContext =>
            MainHost.Instance.ShopContext
            ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

        /// <summary>
        /// Each access builds a new coordinator over the current shop context; nothing is cached
        /// between calls.
        /// </summary>
        private ShopArticlesEditCoordinator coordinator =>
            new ShopArticlesEditCoordinator(shopContext);

        #endregion Runtime / Services

        #region Computed UI

        /// <summary>
        /// An explicit Caption wins; otherwise new articles get the fixed create caption and
        /// existing ones show the name in the selected language, which is "Artikel" while editModel
        /// is null.
        /// </summary>
        private string popupCaption =>
            Caption
            ?? (IsNewModel
                ? "Artikel anlegen"
                : selectedName);

        /// <summary>
        /// The lifted comparison is false when editModel is null, so the selector shows only with
        /// at least two legal entities and when the shop is not in simple online shop mode.
        /// </summary>
        private bool showLegalEntitySelector =>
            editModel?.LegalEntities.Count > 1
            && !new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop;

        /// <summary>
        /// Every image and variant action requires a positive Article.Id; a null Article or an Id
        /// of 0 keeps them all disabled.
        /// </summary>
        private bool canUseDeferredTabs =>
            Article?.Id > 0;

        private bool showStockOptions =>
            editModel?.StockManagementDefault == true;

        private string selectedLanguageCode =>
            editModel?.SelectedLanguageCode() ?? string.Empty;

        private string selectedCurrencyCode =>
            editModel?.SelectedCurrencyCode() ?? string.Empty;

        /// <summary>
        /// Joins article id and language code, for example "42|de", so the value changes whenever
        /// the editing language changes.
        /// </summary>
        private string editorInstanceKey =>
            $"{Article?.Id}|{selectedLanguageCode}";

        /// <summary>
        /// Shows the formatted result of CalculateGrundpreis only while UseGrundpreis is on; a
        /// disabled Grundpreis and a null result both give a dash.
        /// </summary>
        private string grundpreisText =>
            editModel is not null
            && editModel.UseGrundpreis
                ? "Grundpreis: " + (coordinator.CalculateGrundpreis(editModel)?.Formatted ?? "–")
                : "Grundpreis: –";

        /// <summary>
        /// Runs full validation on every evaluation; Validate reports failure by throwing, and any
        /// exception counts as not savable, as do a running save and a missing edit model.
        /// </summary>
        private bool canSave
        {
            get
            {
                if (editModel is null || isSaving)
                    return false;

                try
                {
                    coordinator.Validate(editModel);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Prüft, ob es ungespeicherte Änderungen im Dialog gibt.
        /// Beim Bearbeiten eines vorhandenen Artikels wird der letzte geladene Zustand als Vergleich verwendet.
        /// </summary>
        private bool hasUnsavedDraftChanges =>
            editModel is not null
            && originalEditModel is not null
            && !articleEditModelsEqual(
                editModel,
                originalEditModel);

        #endregion Computed UI

        #region Derived data for rendering

        /// <summary>
        /// Option values are legal entity Ids, the same value space as SelectedLegalEntityId.
        /// </summary>
        private IReadOnlyList<LegalEntityOption> legalEntityOptions =>
            editModel?.LegalEntities
                .Select(entity => new LegalEntityOption(
                    formatLegalEntity(entity),
                    entity.Id))
                .ToArray()
            ?? Array.Empty<LegalEntityOption>();

        /// <summary>
        /// Options come from selectedLegalEntity and keep only selectable factors; the index is
        /// counted after filtering, so factors 19, 7 and one non-selectable factor give values 0
        /// and 1, and VatFactorToUse is compared against these positions.
        /// </summary>
        private IReadOnlyList<VatFactorOption> vatFactorOptions
        {
            get
            {
                if (selectedLegalEntity == null)
                    return Array.Empty<VatFactorOption>();

                return selectedLegalEntity
                    .GetVatFactors()
                    .Where(static factor => factor.IsSelectableVatFactor())
                    .Select((factor, index) => new VatFactorOption(
                        formatPercent(factor) + " %",
                        index))
                    .ToArray();
            }
        }

        /// <summary>
        /// Flattens the units of all Grundpreis groups in group order.
        /// </summary>
        private IReadOnlyList<string> massUnitOptions =>
            ShopGrundpreisHelper.GetGroups()
                .SelectMany(static group => group.Units)
                .Select(static unit => unit.Unit)
                .ToArray();

        /// <summary>
        /// Limits base units to the group that contains the chosen mass unit, matched
        /// case-insensitively; with no mass unit or no matching group, every unit is offered.
        /// </summary>
        private IReadOnlyList<string> basisUnitOptions
        {
            get
            {
                if (string.IsNullOrWhiteSpace(editModel?.GrundpreisMasseinheitUnit))
                {
                    return massUnitOptions;
                }

                ShopGrundpreisUnitGroup? massGroup =
                    ShopGrundpreisHelper
                        .GetGroups()
                        .FirstOrDefault(item =>
                            item.Units.Any(unit =>
                                unit.Unit.EqualsNoCase(editModel.GrundpreisMasseinheitUnit)));

                IReadOnlyList<string>? basisUnits =
                    massGroup
                        ?.Units
                        .Select(unit => unit.Unit)
                        .ToArray();

                // Passende Basiseinheiten der gewählten Masseinheit.
                // Wird keine passende Gruppe gefunden, werden alle Masseinheiten angeboten.
                return basisUnits ?? massUnitOptions;
            }
        }

        /// <summary>
        /// Falls back to the first legal entity when SelectedLegalEntityId is null or matches none;
        /// the result is null only without an edit model or without entities.
        /// </summary>
        private ShopLegalEntityModel? selectedLegalEntity =>
            editModel?.LegalEntities.FirstOrDefault(entity =>
                entity.Id == editModel.SelectedLegalEntityId)
            ?? editModel?.LegalEntities.FirstOrDefault();

        private ShopLegalEntityModel? selectedGuaranteeLegalEntity =>
            editModel?.LegalEntities.FirstOrDefault(entity =>
                entity.Id == selectedGuaranteeLegalEntityId)
            ?? editModel?.LegalEntities.FirstOrDefault();

        /// <summary>
        /// The notice shows only for physical goods whose guarantee legal entity has guarantee
        /// labels enabled, and then either when the mode is Always or when it is UseSystemSetting
        /// with placement Left or Right; every other combination hides it.
        /// </summary>
        private string effectiveNoticeText =>
            editModel?.IsPhysicalGoods == true
            && selectedGuaranteeLegalEntity?.GuaranteeLabelsEnabledOverride == true
            && (
                editModel.LegalGuaranteeNoticeMode == (int)LegalGuaranteeNoticeMode.Always
                || (
                    editModel.LegalGuaranteeNoticeMode == (int)LegalGuaranteeNoticeMode.UseSystemSetting
                    && (selectedGuaranteeLegalEntity.LegalGuaranteeNoticePlacementOverride ==
                        (int)ShopLegalGuaranteeNoticePlacement.Left
                        || selectedGuaranteeLegalEntity.LegalGuaranteeNoticePlacementOverride ==
                        (int)ShopLegalGuaranteeNoticePlacement.Right))
            )
                ? "Wird auf der Produktdetailseite angezeigt."
                : "Wird auf der Produktdetailseite nicht angezeigt.";

        /// <summary>
        /// Looks up the guarantee text row by the guarantee legal entity's language code; null when
        /// that entity has no code or the dictionary has no entry for it.
        /// </summary>
        private ShopLocalizedGaranEditRow? selectedGaranRow =>
            selectedGuaranteeLegalEntity?.LanguageCode is { } code
            && editModel?.GaranByLanguageCode.TryGetValue(code, out ShopLocalizedGaranEditRow? row) == true
                ? row
                : null;

        /// <summary>
        /// These per-language properties delegate to editModel; while it is null the getters return
        /// their fallback ("Artikel", empty text or 0) and the setters do nothing.
        /// </summary>
        private string selectedName
        {
            get => editModel?.SelectedName() ?? "Artikel";
            set => editModel?.SetSelectedName(value);
        }

        private string selectedDescription
        {
            get => editModel?.SelectedDescription() ?? string.Empty;
            set => editModel?.SetSelectedDescription(value);
        }

        private string selectedShortDescription
        {
            get => editModel?.SelectedShortDescription() ?? string.Empty;
            set => editModel?.SetSelectedShortDescription(value);
        }

        private decimal selectedPrice
        {
            get => editModel?.SelectedPrice() ?? 0M;
            set => editModel?.SetSelectedPrice(value);
        }

        private decimal selectedNonReducedPrice
        {
            get => editModel?.SelectedNonReducedPrice() ?? 0M;
            set => editModel?.SetSelectedNonReducedPrice(value);
        }

        private string selectedSeoName
        {
            get => editModel?.SelectedSeoName() ?? string.Empty;
            set => editModel?.SetSelectedSeoName(value);
        }

        private string selectedSeoDescription
        {
            get => editModel?.SelectedSeoDescription() ?? string.Empty;
            set => editModel?.SetSelectedSeoDescription(value);
        }

        /// <summary>
        /// The fallback to the single selectedImage applies only when selectedImageItems itself is
        /// null; an empty list yields no rows.
        /// </summary>
        private IReadOnlyList<ShopArticleImageEditRow> selectedImageRows =>
            selectedImageItems?.OfType<ShopArticleImageEditRow>().ToList()
            ?? (selectedImage != null
                ? new List<ShopArticleImageEditRow> { selectedImage }
                : new List<ShopArticleImageEditRow>());

        /// <summary>
        /// Keeps selectedImage equal to the first selected row, so the move buttons follow the grid
        /// selection; the rerender is queued through InvokeAsync without awaiting it.
        /// </summary>
        private IReadOnlyList<object> SelectedImageItems
        {
            get => selectedImageItems;
            set
            {
                selectedImageItems = value;
                selectedImage = selectedImageRows.FirstOrDefault();
                InvokeAsync(StateHasChanged);
            }
        }

        private IReadOnlyList<ShopArticleVariantEditRow> selectedVariantRows =>
            selectedVariantItems?.OfType<ShopArticleVariantEditRow>().ToList()
            ?? (selectedVariant != null
                ? new List<ShopArticleVariantEditRow> { selectedVariant }
                : new List<ShopArticleVariantEditRow>());

        private IReadOnlyList<object> SelectedVariantItems
        {
            get => selectedVariantItems;
            set
            {
                selectedVariantItems = value;
                selectedVariant = selectedVariantRows.FirstOrDefault();
                InvokeAsync(StateHasChanged);
            }
        }

        private bool canDeleteImages =>
            canUseDeferredTabs && selectedImageRows.Count > 0 && !isSaving;

        /// <summary>
        /// Requires exactly one selected row whose ImageOid resolves to an asset through
        /// getImageAsset.
        /// </summary>
        private bool canEditImageProperties =>
            canUseDeferredTabs
            && selectedImageRows.Count == 1
            && getImageAsset(selectedImageRows.FirstOrDefault()) != null
            && !isSaving;

        private bool canOpenImageManagement =>
            canEditImageProperties;

        /// <summary>
        /// Up is allowed only when the row is not at index 0, and down only when the row is found
        /// and is not last. With three images and the third one selected, IndexOf is 2 and Count -
        /// 1 is 2, so up is true and down is false.
        /// </summary>
        private bool canMoveImageUp =>
            canUseDeferredTabs && selectedImage != null && images.IndexOf(selectedImage) > 0 && !isSaving;

        private bool canMoveImageDown =>
            canUseDeferredTabs && selectedImage != null && images.IndexOf(selectedImage) >= 0 && images.IndexOf(selectedImage) < images.Count - 1 && !isSaving;

        private bool canEditVariant =>
            canUseDeferredTabs && selectedVariantRows.Count == 1 && !isSaving;

        private bool canDeleteVariant =>
            canUseDeferredTabs && selectedVariantRows.Count > 0 && !isSaving;

        #endregion Derived data for rendering

        #region Lifecycle

        /// <summary>
        /// The body runs once: later parameter updates return early, so they cannot rebuild the
        /// edit model and discard edits. initialized is set before the try, so a failed load is not
        /// retried and only loadException is kept.
        /// </summary>
        protected override void OnParametersSet()
        {
            base.OnParametersSet();

            if (initialized)
                return;

            initialized = true;

            try
            {
                if (Article is null)
                    throw new InvalidOperationException("Es wurde kein Artikel übergeben.");

                editModel = coordinator.CreateEditModel(Article, InitialCategory);
                // The guarantee preview starts on the same legal entity as the article itself.
                selectedGuaranteeLegalEntityId = editModel.SelectedLegalEntityId;
                // Startzustand für Popup-Dirty-Check sichern.
                originalEditModel = clone(editModel);
                fillImages();
                fillVariants();

                expandCategoriesAfterRender = true;
            }
            catch (Exception ex)
            {
                loadException = ex;
            }
        }

        /// <summary>
        /// categoryTree exists only after a render; the flag is cleared before ExpandAll so
        /// expansion happens once, and while the tree is still null the flag stays set and a later
        /// render tries again.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (expandCategoriesAfterRender && categoryTree is not null)
            {
                expandCategoriesAfterRender = false;
                categoryTree.ExpandAll();
            }
        }

        #endregion Lifecycle

        #region Load / Helpers

        /// <summary>
        /// Reloads rows from the coordinator and restores the selection by Key: preferredRow first,
        /// otherwise the previously selected row, otherwise the first row. A preferredRow that is
        /// not found also falls back to the first row. Matching by Key keeps the selection even
        /// when the reloaded rows are new objects, and the grid selection ends up as exactly that
        /// row or empty.
        /// </summary>
        private void fillImages(ShopArticleImageEditRow? preferredRow = null)
        {
            if (Article is null)
            {
                images = new List<ShopArticleImageEditRow>();
                selectedImage = null;
                selectedImageItems = Array.Empty<object>();
                return;
            }

            images = coordinator.LoadImages(Article);

            selectedImage = preferredRow is not null
                ? images.FirstOrDefault(row => row.Key == preferredRow.Key)
                : images.FirstOrDefault(row => row.Key == selectedImage?.Key) ?? images.FirstOrDefault();

            if (selectedImage == null)
            {
                selectedImage = images.FirstOrDefault();
            }

            selectedImageItems = selectedImage != null ? new[] { selectedImage } : Array.Empty<object>();
        }

        /// <summary>
        /// A missing or blank ImageOid returns null without querying the asset manager.
        /// </summary>
        private WebImageAsset? getImageAsset(ShopArticleImageEditRow? row)
        {
            if (string.IsNullOrWhiteSpace(row?.ImageOid))
                return null;

            return MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(row.ImageOid);
        }

        /// <summary>
        /// Uses the same Key-based selection rules as fillImages, applied to variant rows.
        /// </summary>
        private void fillVariants(ShopArticleVariantEditRow? preferredRow = null)
        {
            if (Article is null)
            {
                variants = new List<ShopArticleVariantEditRow>();
                selectedVariant = null;
                selectedVariantItems = Array.Empty<object>();
                return;
            }

            variants = coordinator.LoadVariants(Article);

            selectedVariant = preferredRow is not null
                ? variants.FirstOrDefault(row => row.Key == preferredRow.Key)
                : variants.FirstOrDefault(row => row.Key == selectedVariant?.Key) ?? variants.FirstOrDefault();

            if (selectedVariant == null)
            {
                selectedVariant = variants.FirstOrDefault();
            }

            selectedVariantItems = selectedVariant != null ? new[] { selectedVariant } : Array.Empty<object>();
        }

        /// <summary>
        /// Accepts a bool value, or a string that is "on" in any letter case or parses as true;
        /// anything else, including null, counts as unchecked. The result updates both the row's
        /// checkbox state and editModel.SelectedCategoryIds.
        /// </summary>
        private async Task OnCategoryCheckedChanged(
            ShopArticleCategoryEditRow row,
            ChangeEventArgs args)
        {
            if (editModel is null)
                return;

            bool isChecked =
                args.Value is bool value
                    ? value
                    : args.Value is string text
                        && (
                            text.EqualsNoCase("on")
                            || bool.TryParse(text, out bool parsed)
                            && parsed
                        );

            row.IsChecked = isChecked;

            if (isChecked)
            {
                editModel.SelectedCategoryIds.Add(row.Id);
            }
            else
            {
                editModel.SelectedCategoryIds.Remove(row.Id);
            }

            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Changes only which legal entity drives effectiveNoticeText and selectedGaranRow;
        /// editModel is not modified here.
        /// </summary>
        private void OnGuaranteeLegalEntityChanged(int? value)
        {
            selectedGuaranteeLegalEntityId = value;
        }

        /// <summary>
        /// A legal entity change also moves the guarantee preview to the same entity, and
        /// vatFactorOptions is then recomputed from the new entity.
        /// </summary>
        private void OnLegalEntityChanged(int? value)
        {
            if (editModel is null)
                return;

            editModel.SelectedLegalEntityId = value;
            selectedGuaranteeLegalEntityId = value;

            // If the stored VAT index is not offered by the new entity, it resets to the first
            // option, or to 0 when there is none. For example, index 2 with a new entity offering
            // only 0 and 1 becomes 0.
            if (vatFactorOptions.All(option => option.Value != editModel.VatFactorToUse))
            {
                editModel.VatFactorToUse = vatFactorOptions.FirstOrDefault()?.Value ?? 0;
            }
        }

        #endregion Load / Helpers
    }
}
