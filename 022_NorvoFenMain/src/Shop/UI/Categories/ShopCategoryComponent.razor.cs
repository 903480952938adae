/*
 * Shows a modal popup that edits one shop category and manages the articles assigned to it. On the
 * first parameter pass, the coordinator turns the category into an edit model. A cloned snapshot
 * of that model is the baseline for detecting unsaved draft changes. The Kategorie, Bild and
 * Google tabs bind their inputs to the edit model. The OK button writes the edit model back into
 * the category and stores it. Each article action in the Artikel tab either opens another modal or
 * calls a shop controller directly, then sets hasSavedChanges and reloads the grid through
 * fillArticles. When the popup closes, the caller receives an Ok result if anything was persisted;
 * otherwise the modal is cancelled.
 */
#nullable enable
using System.Linq.Expressions;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.Shop.UI.CategoriesAndArticles;
using NorvoFen.Main.Shop.UI.Categories;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Shop.UI.Articles;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using System.Windows.Forms;

namespace NorvoFen.Main.Shop.UI.Categories;

/// <summary>
/// The whole UI is built by hand in BuildRenderTree, not from Razor markup. Disposal runs the same
/// close path as the popup's close button if no button has closed the modal yet.
/// </summary>
public sealed class ShopCategoryComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Added as a bare attribute to every element and markup string this component emits, so the
    /// scoped stylesheet rules keyed on it apply to the hand-built markup.
    /// </summary>
    private const string cssScope = "b-dk442lfqhp";

    /// <summary>
    /// Supplied by the surrounding Blazored modal. CloseAsync dereferences it with the
    /// null-forgiving operator, so this component only works when it is shown inside such a modal.
    /// </summary>
    [CascadingParameter]
    private BlazoredModalInstance? BlazoredModal { get; set; }

    /// <summary>
    /// The category being edited. ApplyEditModel writes into this instance on save. Its Id decides
    /// whether the Artikel tab is usable. A null value becomes a load error instead of an
    /// exception.
    /// </summary>
    [Parameter] public ShopCategoryModel? Category { get; set; }
    /// <summary>
    /// While true, a valid model can be saved even without changes, and SaveAndCloseAsync always
    /// stores it. It is set to false after the first successful store.
    /// </summary>
    [Parameter] public bool IsNewModel { get; set; } = false;
    /// <summary>
    /// Overrides the computed header caption when set.
    /// </summary>
    [Parameter] public string? Caption { get; set; } = null;

    /// <summary>
    /// Set once in OnParametersSet when loading fails. renderBodyContent then shows an error state
    /// instead of the tabs.
    /// </summary>
    private Exception? loadException;

    /// <summary>
    /// Resolved on every access rather than cached. When no context exists it throws; inside
    /// OnParametersSet that exception is caught and ends up in loadException.
    /// </summary>
    private ShopContext shopContext =>
        MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

    /// <summary>
    /// A new coordinator is created on each access, so nothing set on one instance carries over to
    /// the next call.
    /// </summary>
    private ShopCategoriesEditCoordinator coordinator =>
        new ShopCategoriesEditCoordinator(shopContext);

    /// <summary>
    /// An explicit Caption wins. Otherwise a new category gets the create caption, and an existing
    /// one shows the name in the selected language. Because this is recomputed on each render, the
    /// header follows edits to the name field.
    /// </summary>
    private string popupCaption
    {
        get
        {
            return
                Caption
                ?? (IsNewModel
                        ? "Kategorie anlegen"
                        : selectedName);
        }
    }

    /// <summary>
    /// Shown only when the edit model holds more than one legal entity and the shop settings report
    /// that the simple online shop is not in use. The settings are read through a new controller on
    /// every evaluation.
    /// </summary>
    private bool showLegalEntitySelector =>
        (editModel?.LegalEntities.Count > 1) 
        && (new ShopSettingsController(shopContext).CalculatedUseSimpleOnlineShop == false);

    /// <summary>
    /// Falls back to an empty string while there is no edit model.
    /// </summary>
    private string selectedLanguageCode =>
        editModel?.SelectedLanguageCode() ?? string.Empty;

    /// <summary>
    /// Combines category id and language code, for example "17|de". It keys the editor wrapper, so
    /// a language switch to "17|en" changes the key and forces a fresh editor instance.
    /// </summary>
    private string editorInstanceKey =>
        $"{Category?.Id}|{selectedLanguageCode}";

    /// <summary>
    /// Articles can only be linked to a category that already has a stored Id greater than zero. A
    /// new category with a null Id therefore keeps the Artikel tab locked.
    /// </summary>
    private bool canUseArticleTab =>
        Category?.Id > 0;

    /// <summary>
    /// All toolbar flags require a stored category and no running operation. Creating and adding
    /// need no selection.
    /// </summary>
    private bool canNewArticle =>
        canUseArticleTab
        && !isSaving;

    private bool canAddExistingArticle =>
        canUseArticleTab
        && !isSaving;

    /// <summary>
    /// Editing and duplicating work on exactly one article, so they are disabled when zero rows or
    /// two or more rows are selected.
    /// </summary>
    private bool canEditArticle =>
        canUseArticleTab
        && (selectedArticleRows.Count == 1)
        && !isSaving;

    /// <summary>
    /// Deleting, toggling and removing accept any non-empty selection and act on every selected
    /// row.
    /// </summary>
    private bool canDeleteArticles =>
        canUseArticleTab
        && (selectedArticleRows.Count > 0)
        && !isSaving;

    private bool canToggleArticleActive =>
        canUseArticleTab
        && (selectedArticleRows.Count > 0)
        && !isSaving;

    private bool canDuplicateArticle =>
        canUseArticleTab
        && (selectedArticleRows.Count == 1)
        && !isSaving;

    private bool canRemoveArticles =>
        canUseArticleTab
        && (selectedArticleRows.Count > 0)
        && !isSaving;

    /// <summary>
    /// Reads and writes the name for the currently selected language through the edit model.
    /// Without a model the getter returns the fallback "Kategorie" and the setter does nothing.
    /// </summary>
    private string selectedName
    {
        get => editModel?.SelectedName() ?? "Kategorie";
        set => editModel?.SetSelectedName(value);
    }

    /// <summary>
    /// Same pattern as selectedName for the description and the two SEO texts. Each falls back to
    /// an empty string and ignores writes while there is no edit model.
    /// </summary>
    private string selectedDescription
    {
        get => editModel?.SelectedDescription() ?? string.Empty;
        set => editModel?.SetSelectedDescription(value);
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
    /// Set by CloseAsync. OnPopupClosed and DisposeAsync check it so the modal is not closed a
    /// second time after a button has already closed it.
    /// </summary>
    private bool didOkOrCancel = false;
    /// <summary>
    /// OnParametersSet runs again whenever the parent passes parameters. This flag makes sure the
    /// edit model is built only once, so later passes cannot overwrite the user's edits.
    /// </summary>
    private bool initialized = false;
    /// <summary>
    /// Set after any persisted change, whether to articles or to the category itself. It keeps the
    /// OK button enabled and makes CloseAsync return Ok instead of cancelling, even after the draft
    /// is reverted.
    /// </summary>
    private bool hasSavedChanges = false;
    /// <summary>
    /// True while a save or article operation runs. It disables the toolbar items and the OK
    /// button.
    /// </summary>
    private bool isSaving = false;
    /// <summary>
    /// Filled by the grid's component reference capture.
    /// </summary>
    private DxGrid? articlesGrid;

    /// <summary>
    /// The working copy that the tab inputs read from and write to.
    /// </summary>
    private ShopCategoryEditModel? editModel;
    /// <summary>
    /// A snapshot of editModel taken at load and after each successful store. It is the baseline
    /// for the draft comparison.
    /// </summary>
    private ShopCategoryEditModel? originalEditModel;
    /// <summary>
    /// False while either model is missing. Otherwise true as soon as any compared field differs
    /// from the snapshot.
    /// </summary>
    private bool hasUnsavedDraftChanges =>
        (editModel != null)
        && (originalEditModel != null)
        && !categoryEditModelsEqual(editModel, originalEditModel);

    /// <summary>
    /// Evaluated on each footer render. Validate signals an invalid model by throwing, and that
    /// yields false. A valid model still needs a reason to save. For example, typing a name and
    /// then restoring the original text makes the models equal again, so OK is disabled unless the
    /// category is new or something was already persisted.
    /// </summary>
    private bool canSave
    {
        get
        {
            if (editModel == null)
            {
                return false;
            }

            try
            {
                coordinator.Validate(editModel);
                return IsNewModel || hasUnsavedDraftChanges || hasSavedChanges;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Projects the edit model's legal entities into combo box items, using the entity text as the
    /// label and the Id as the value. Without a model the list is empty.
    /// </summary>
    private IReadOnlyList<LegalEntityOption> legalEntityOptions =>
        editModel?.LegalEntities
            .Select(entity => new LegalEntityOption(entity.SelectedLegalEntityText(), entity.Id))
            .ToArray() ?? Array.Empty<LegalEntityOption>();

    /// <summary>
    /// The rows bound to the grid. fillArticles replaces the whole list on every reload.
    /// </summary>
    private List<ShopArticleListRow> articles = new List<ShopArticleListRow>();
    /// <summary>
    /// The grid's multi-selection wins whenever it is non-null, even when it is empty. Only when no
    /// selection list exists does the focused row serve as a one-element selection. Every toolbar
    /// action reads its target rows from here.
    /// </summary>
    private IReadOnlyList<ShopArticleListRow> selectedArticleRows =>
        (IReadOnlyList<ShopArticleListRow>?)SelectedArticleItems?.OfType<ShopArticleListRow>().ToList()
        ?? (selectedArticle == null ? new List<ShopArticleListRow>() : new List<ShopArticleListRow> { selectedArticle });

    private IReadOnlyList<object>? selectedArticleItems;
    /// <summary>
    /// Two-way bound to the grid's selected items. Each change also moves selectedArticle to the
    /// first selected row and requests a re-render, so the toolbar enable states follow the
    /// selection.
    /// </summary>
    private IReadOnlyList<object>? SelectedArticleItems
    {
        get => selectedArticleItems;
        set
        {
            selectedArticleItems = value;
            selectedArticle = selectedArticleRows.FirstOrDefault();
            _ = InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// The focused or first selected row. fillArticles uses it to keep the same article selected
    /// across reloads.
    /// </summary>
    private ShopArticleListRow? selectedArticle;

    /// <summary>
    /// Builds the edit model, the snapshot and the article list once. Any failure, including a
    /// missing category or shop context, is stored for rendering instead of being thrown.
    /// </summary>
    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        if (initialized)
        {
            return;
        }

        initialized = true;

        try
        {
            if (Category == null)
            {
                throw new InvalidOperationException("Es wurde keine Kategorie übergeben.");
            }

            // The order matters: the snapshot must be cloned from the freshly built model before
            // any input can change it, and fillArticles needs Category to be set.
            editModel = coordinator.CreateEditModel(Category);
            originalEditModel = clone(editModel);
            fillArticles();
        }
        catch (Exception ex)
        {
            loadException = ex;
        }
    }

    /// <summary>
    /// Reloads the category's articles from the store and chooses one row to select. The preferred
    /// article's Id wins, then the currently selected article. If that id is not in the new list,
    /// the first row is used. For example, after removing article 7 while it was selected, 7 is no
    /// longer found, so the first remaining row becomes the single selection.
    /// </summary>
    private void fillArticles(ShopArticleModel? preferredArticle = null)
    {
        // An unsaved category has no links, so the list and both selection fields are cleared.
        if (!canUseArticleTab)
        {
            articles = new List<ShopArticleListRow>();
            selectedArticle = null;
            selectedArticleItems = Array.Empty<object>();
            return;
        }

        articles =
            new ShopArticleInListController(shopContext)
                .GetArticlesInCategory(Category!.Id ?? 0)
                .Select(ShopArticleListRow.FromModel)
                .ToList();

        var preferredArticleId = preferredArticle?.Id ?? selectedArticle?.ArticleId;

        selectedArticle =
            preferredArticleId is > 0
                ? articles.FirstOrDefault(row => row.ArticleId == preferredArticleId.Value)
                : null;
        selectedArticle ??= articles.FirstOrDefault();

        // Resets the grid selection to exactly the chosen row, so any earlier multi-selection is
        // dropped after each reload.
        selectedArticleItems = selectedArticle == null ? Array.Empty<object>() : new[] { selectedArticle };
        // Clears the shop context's in-memory cache after every reload.
        shopContext.InMemCache.Clear();
    }

    /// <summary>
    /// Only moves the focused row. The multi-selection list is left untouched, so
    /// selectedArticleRows still follows that list whenever one exists. Refocusing the same article
    /// skips the re-render.
    /// </summary>
    private async Task OnArticleFocusedRowChanged(GridFocusedRowChangedEventArgs args)
    {
        if (args.DataItem is not ShopArticleListRow row)
        {
            return;
        }

        if (row.ArticleId == selectedArticle?.ArticleId)
        {
            return;
        }

        selectedArticle = row;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Makes the double-clicked row the only selection before opening the editor, so
    /// EditSelectedArticleAsync acts on that row rather than on an older multi-selection.
    /// </summary>
    private async Task OnArticleRowDoubleClick(GridRowClickEventArgs args)
    {
        if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopArticleListRow row)
        {
            return;
        }

        selectedArticle = row;
        selectedArticleItems = new[] { row };
        await EditSelectedArticleAsync();
    }

    /// <summary>
    /// Creates and initializes a fresh article and opens the article editor with this category
    /// preset. isSaving is set and rendered before the dialog is awaited, so the toolbar stays
    /// disabled while the dialog is open. Only a result reporting saved changes marks this popup as
    /// changed and reloads the list.
    /// </summary>
    private async Task NewArticleAsync()
    {
        if (Category == null || !canUseArticleTab)
        {
            return;
        }

        try
        {
            isSaving = true;
            await InvokeAsync(StateHasChanged);

            var article = new ShopArticleModel().Initialize(shopContext);
            var result = await ShopArticleComponentHelper.ShowShopArticleComponent(
                Modal,
                article,
                isNewModel: true,
                caption: "Artikel anlegen",
                initialCategory: Category);

            if (result?.SavedChanges == true)
            {
                hasSavedChanges = true;
                // The same article instance passed to the dialog is used as the preferred row.
                fillArticles(article);
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Lets the user pick an existing article and links it to this category if it is not linked
    /// yet. A cancelled picker or an unknown article ends the method early. The finally block still
    /// clears isSaving.
    /// </summary>
    private async Task AddExistingArticleAsync()
    {
        if (Category == null || !canUseArticleTab)
        {
            return;
        }

        try
        {
            isSaving = true;
            await InvokeAsync(StateHasChanged);

            var result =
                await ShopCategoriesAndArticlesComponentHelper.ShowShopArticleSelectComponent(
                    Modal,
                    null);

            // The pattern check covers a null result, a null id and a zero id in one test; all
            // three cancel the operation.
            if ((result?.SelectedArticleId is > 0) == false)
            {
                return;
            }

            var selectedArticleModel = new ShopArticleController(shopContext)
                .GetArticleById(result!.SelectedArticleId);

            if (selectedArticleModel == null)
            {
                return;
            }

            var articlesCategoriesController = new ShopArticlesCategoriesController(shopContext);
            var current =
                articlesCategoriesController.GetFor(
                    selectedArticleModel,
                    Category);

            // A link without a stored Id means the article is not yet in this category. The new
            // link goes to the end of the order: if the highest position is 5, it gets 6. An
            // article that is already linked is only reselected, and hasSavedChanges is left
            // alone.
            if ((current.Id ?? 0) <= 0)
            {
                current =
                    new ShopArticlesCategoriesModel
                    {
                        ArticleId = selectedArticleModel.Id ?? 0,
                        CategoryId = Category.Id ?? 0,
                        OrderPosition = articlesCategoriesController.GetHighestArticleOrderPositionInCategory(Category) + 1
                    };

                ShopStoreHelper.ProtectStore(() => articlesCategoriesController.Store(current));

                hasSavedChanges = true;
            }

            fillArticles(selectedArticleModel);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Edits the first selected article. It is reloaded by id from the store rather than taken from
    /// the row, and the list is refreshed only when the dialog reports saved changes.
    /// </summary>
    private async Task EditSelectedArticleAsync()
    {
        var row = selectedArticleRows.FirstOrDefault();
        if (row == null)
        {
            return;
        }

        try
        {
            isSaving = true;
            await InvokeAsync(StateHasChanged);

            var article = new ShopArticleController(shopContext)
                .GetArticleById(row.ArticleId);

            if (article == null)
            {
                return;
            }

            var result = await ShopArticleComponentHelper.ShowShopArticleComponent(
                Modal,
                article,
                isNewModel: false,
                caption: getArticleCaption(article));

            if (result?.SavedChanges == true)
            {
                hasSavedChanges = true;
                fillArticles(article);
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Unlinks the selected articles from this category without deleting them. The confirmation
    /// dialog defaults to the No button, and its text and Yes label switch between singular and
    /// plural by the number of selected rows.
    /// </summary>
    private async Task RemoveSelectedArticlesAsync()
    {
        if (Category == null || !canUseArticleTab)
        {
            return;
        }

        var rows = selectedArticleRows;
        if (rows.Count <= 0)
        {
            return;
        }

        var result = await MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new MessageBoxComponentInformation
                {
                    Text = rows.Count == 1
                        ? "Möchten Sie den Artikel aus dieser Kategorie entfernen?"
                        : "Möchten Sie die Artikel aus dieser Kategorie entfernen?",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }
                .SetButtonText(DialogResult.Yes, rows.Count == 1 ? "Entfernen" : "Artikel entfernen")
                .SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));

        if (result.Result != DialogResult.Yes)
        {
            return;
        }

        try
        {
            isSaving = true;

            var selectedArticleIds = rows.Select(row => row.ArticleId).ToHashSet();
            // Removal is expressed as replacing the category's whole article set with the rows
            // that remain, in the current grid order. For example, rows [3, 7, 9] with 7 selected
            // are stored as [3, 9].
            var remainingArticleIds =
                articles.Where(row => !selectedArticleIds.Contains(row.ArticleId))
                    .Select(row => row.ArticleId)
                    .ToArray();

            ShopStoreHelper.ProtectStore(
                () =>
                    new ShopArticleController(shopContext)
                        .SetArticlesForCategory(Category, remainingArticleIds));

            hasSavedChanges = true;
            // No preferred article is passed, and the removed selection cannot be found again, so
            // the first remaining row becomes selected.
            fillArticles();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Stores the category only when it is new or its draft differs from the snapshot. Otherwise it
    /// just closes, which still returns Ok if article changes were persisted earlier. On a failed
    /// store the error is reported and the popup stays open because the early return skips
    /// CloseAsync.
    /// </summary>
    private async Task SaveAndCloseAsync()
    {
        if ((Category == null)
            || (editModel == null))
        {
            return;
        }

        if (IsNewModel
            || hasUnsavedDraftChanges)
        {
            try
            {
                isSaving = true;

                coordinator.ApplyEditModel(Category, editModel);
                coordinator.Store(Category);

                IsNewModel = false;
                hasSavedChanges = true;
                // The baseline is refreshed so the stored state counts as unchanged.
                originalEditModel = clone(editModel);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
                return;
            }
            finally
            {
                isSaving = false;
            }
        }

        await CloseAsync();
    }

    /// <summary>
    /// Permanently deletes every selected article, not just its link to this category, and asks for
    /// confirmation first. If a deletion throws, the loop stops there and the error is reported;
    /// neither hasSavedChanges nor the list is updated in this call.
    /// </summary>
    private async Task DeleteSelectedArticlesAsync()
    {
        if (Category == null || !canUseArticleTab)
        {
            return;
        }

        var rows = selectedArticleRows;
        if (rows.Count <= 0)
        {
            return;
        }

        var result = await MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new MessageBoxComponentInformation
                {
                    Text = rows.Count == 1
                        ? "Möchten Sie den Artikel wirklich endgültig löschen?"
                        : "Möchten Sie die Artikel wirklich endgültig löschen?",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }
                .SetButtonText(DialogResult.Yes, "Artikel löschen")
                .SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));

        if (result.Result != DialogResult.Yes)
        {
            return;
        }

        try
        {
            isSaving = true;

            var articleController = new ShopArticleController(shopContext);
            foreach (var row in rows)
            {
                articleController.DeleteArticleById(row.ArticleId);
            }

            hasSavedChanges = true;
            fillArticles();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Flips the active flag of each selected article individually, so a mixed selection is
    /// inverted row by row rather than set to one value. The first selected article is then
    /// reloaded by id and kept selected, which collapses the selection to that single row.
    /// </summary>
    private async Task ToggleSelectedArticlesActiveAsync()
    {
        if (Category == null || !canUseArticleTab)
        {
            return;
        }

        var rows = selectedArticleRows;
        if (rows.Count <= 0)
        {
            return;
        }

        try
        {
            isSaving = true;

            var controller = new ShopArticleController(shopContext);
            foreach (var row in rows)
            {
                ShopStoreHelper.ProtectStore(() => controller.ToggleActive(row.ArticleId));
            }

            hasSavedChanges = true;
            fillArticles(new ShopArticleController(shopContext).GetArticleById(rows.FirstOrDefault()!.ArticleId));
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Clones the single selected article, including its image references, and opens the clone in
    /// the article editor as an existing model.
    /// </summary>
    private async Task DuplicateSelectedArticleAsync()
    {
        if (Category == null || !canUseArticleTab)
        {
            return;
        }

        var row = selectedArticleRows.FirstOrDefault();
        if (row == null)
        {
            return;
        }

        try
        {
            isSaving = true;
            await InvokeAsync(StateHasChanged);

            var articleController = new ShopArticleController(shopContext);
            var article = articleController.GetArticleById(row.ArticleId);
            if (article == null)
            {
                return;
            }

            var clone = new ShopArticleCloneController(shopContext).CloneArticle(
                article,
                cloneImageReferences: true);

            // Set right after cloning, before the dialog opens. The dialog result is discarded,
            // and the list is reloaded preferring the clone whatever the user does in the dialog.
            hasSavedChanges = true;

            _ = await ShopArticleComponentHelper.ShowShopArticleComponent(
                Modal,
                clone,
                isNewModel: false,
                caption: getArticleCaption(clone));

            fillArticles(clone);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Marks the popup as finished. It returns Ok with SavedChanges when anything was persisted
    /// during this session, otherwise it cancels the modal. The Abbrechen button also ends here, so
    /// cancelling discards only unsaved draft edits, not article changes already stored.
    /// </summary>
    private async Task CloseAsync()
    {
        didOkOrCancel = true;

        if (hasSavedChanges)
        {
            await BlazoredModal!.CloseAsync(
                ModalResult.Ok(new ShopCategoryComponentResult
                {
                    SavedChanges = true
                }));
        }
        else
        {
            await BlazoredModal!.SafeCancelAsync();
        }
    }

    /// <summary>
    /// Handles closing through the popup's own close button. It closes the modal only when no OK or
    /// cancel path has already done so.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await CloseAsync();
        }
    }

    /// <summary>
    /// Applies the same guard when the component is torn down without an explicit close.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await CloseAsync();
        }
    }

    /// <summary>
    /// One combo box item. The grid-style field names "Name" and "Value" passed to the combo box
    /// must match these property names.
    /// </summary>
    private sealed record LegalEntityOption(
        string Name,
        int? Value);

    /// <summary>
    /// Uses the article's name in the default legal entity's language and falls back to "Artikel"
    /// when that name is blank.
    /// </summary>
    private string getArticleCaption(ShopArticleModel model)
    {
        var defaultLegalEntity = new ShopLegalEntityController(shopContext).GetDefaultEntity();
        var name = model.GetLanguage(defaultLegalEntity.LanguageCode, shopContext, null, true).Name;

        return string.IsNullOrWhiteSpace(name) ? "Artikel" : name;
    }

    /// <summary>
    /// The record with-expression copies the scalar fields. The list and the four dictionaries are
    /// replaced by new instances, so later edits to editModel's collections do not leak into the
    /// snapshot. The list copy is shallow: the legal entity objects are shared. The copied
    /// dictionaries compare their keys case-insensitively.
    /// </summary>
    private static ShopCategoryEditModel clone(ShopCategoryEditModel source) =>
        source with
        {
            LegalEntities = source.LegalEntities.ToList(),
            NameByLanguageCode = new Dictionary<string, string>(source.NameByLanguageCode, StringComparer.OrdinalIgnoreCase),
            DescriptionByLanguageCode = new Dictionary<string, string>(source.DescriptionByLanguageCode, StringComparer.OrdinalIgnoreCase),
            SeoNameByLanguageCode = new Dictionary<string, string>(source.SeoNameByLanguageCode, StringComparer.OrdinalIgnoreCase),
            SeoDescriptionByLanguageCode = new Dictionary<string, string>(source.SeoDescriptionByLanguageCode, StringComparer.OrdinalIgnoreCase)
        };

    /// <summary>
    /// Defines what counts as a draft change: the active flag, the image id compared ordinally, the
    /// selected legal entity, and the four per-language text maps. The LegalEntities list itself is
    /// not compared.
    /// </summary>
    private static bool categoryEditModelsEqual(
        ShopCategoryEditModel left,
        ShopCategoryEditModel right) =>
        (left.IsActive == right.IsActive)
        && string.Equals(left.ImageOid, right.ImageOid, StringComparison.Ordinal)
        && (left.SelectedLegalEntityId == right.SelectedLegalEntityId)
        && dictionaryEquals(left.NameByLanguageCode, right.NameByLanguageCode)
        && dictionaryEquals(left.DescriptionByLanguageCode, right.DescriptionByLanguageCode)
        && dictionaryEquals(left.SeoNameByLanguageCode, right.SeoNameByLanguageCode)
        && dictionaryEquals(left.SeoDescriptionByLanguageCode, right.SeoDescriptionByLanguageCode);

    /// <summary>
    /// Two maps are equal when they have the same count and every key of the left map exists in the
    /// right map with an ordinally equal value. The key lookup uses the right map's comparer. In
    /// the draft check the right map is the case-insensitive snapshot, so the keys "de" and "DE"
    /// match, but the values "Hose" and "hose" still differ. Two empty maps are equal.
    /// </summary>
    private static bool dictionaryEquals(
        IReadOnlyDictionary<string, string> left,
        IReadOnlyDictionary<string, string> right) =>
        (left.Count == right.Count)
        && left.All(item =>
            right.TryGetValue(item.Key, out var rightValue)
            && string.Equals(item.Value, rightValue, StringComparison.Ordinal));

    /// <summary>
    /// Renders a resizable, draggable popup that is always visible and ignores outside clicks.
    /// Header, body and footer are supplied as templates. The Closed event routes to OnPopupClosed.
    /// Sequence numbers are literal constants, as Blazor's diffing requires.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", true);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        builder.AddComponentParameter(6, "MinWidth", "820px");
        builder.AddComponentParameter(7, "MinHeight", "580px");
        builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
        builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(10, "Width", "900px");
        builder.AddComponentParameter(11, "Height", "680px");
        builder.AddComponentParameter(12, "AllowDrag", true);
        builder.AddComponentParameter(13, "Scrollable", true);
        builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
        builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        builder.AddAttribute(17, "HeaderContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, popupCaption)));
        builder.AddAttribute(18, "BodyContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => renderBody));
        builder.AddAttribute(19, "FooterContentTemplate",
            (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
        builder.CloseComponent();
    }

    /// <summary>
    /// Wraps the whole body in ShopLimitedInfoBar.
    /// </summary>
    private void renderBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ShopLimitedInfoBar>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)renderBodyContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows the load error first. If no error was recorded and no model exists, a placeholder is
    /// shown. Only with a model are the tabs rendered.
    /// </summary>
    private void renderBodyContent(RenderTreeBuilder builder)
    {
        if (loadException != null)
        {
            builder.OpenComponent<WizardFinishedErrorState>(0);
            builder.AddComponentParameter(1, "Title", "Kategorie konnte nicht geladen werden");
            builder.AddComponentParameter(2, "Message", loadException.GetMessageIntelligent());
            builder.AddComponentParameter(3, "Details", loadException.ToString());
            builder.CloseComponent();
            return;
        }

        if (editModel == null)
        {
            builder.AddMarkupContent(4, $"<div class=\"zp-shop-category-empty\" {cssScope}><span {cssScope}>Kategorie laden</span></div>");
            return;
        }

        builder.OpenComponent<DxTabs>(5);
        builder.AddComponentParameter(6, "CssClass", "zp-shop-category-tabs");
        // OnDemand mode renders a tab's content only once that tab is opened.
        builder.AddComponentParameter(7, "RenderMode", TabsRenderMode.OnDemand);
        builder.AddComponentParameter(8, "TabsPosition", TabsPosition.Left);
        builder.AddAttribute(9, "ChildContent", (RenderFragment)renderTabPages);
        builder.CloseComponent();
    }

    /// <summary>
    /// The legal entity selector appears in both the Kategorie tab and the Google tab, bound to the
    /// same edit model property. A choice made in one tab is therefore also shown in the other.
    /// </summary>
    private void renderTabPages(RenderTreeBuilder builder)
    {
        builder.AddContent(0, tabPage("Kategorie", renderCategoryTab));
        builder.AddContent(1, tabPage("Bild", renderImageTab));
        builder.AddContent(2, tabPage("Google", renderSeoTab));
        builder.AddContent(3, tabPage("Artikel", renderArticlesTab));
    }

    /// <summary>
    /// Wraps a content fragment in a DxTabPage with the given caption.
    /// </summary>
    private static RenderFragment tabPage(string text, RenderFragment content) =>
        builder =>
        {
            builder.OpenComponent<DxTabPage>(0);
            builder.AddComponentParameter(1, "Text", text);
            builder.AddAttribute(2, "ChildContent", content);
            builder.CloseComponent();
        };

    /// <summary>
    /// Name, description and active switch. The name box uses OnInput binding, so each keystroke
    /// goes through the selectedName setter into the current language entry.
    /// </summary>
    private void renderCategoryTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-shop-category-pane");
        builder.AddAttribute(2, cssScope);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "zp-shop-category-form");
        builder.AddAttribute(5, cssScope);

        builder.AddContent(6, (RenderFragment)renderLegalEntitySelector);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "zp-form-control pb-3");
        builder.AddAttribute(9, cssScope);
        builder.OpenComponent<DxTextBox>(10);
        builder.AddComponentParameter(11, "BindValueMode", BindValueMode.OnInput);
        builder.AddComponentParameter(12, "CssClass", "w-100");
        builder.AddComponentParameter(13, "Text", selectedName);
        builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, value => selectedName = value));
        builder.AddComponentParameter(15, "TextExpression", (Expression<Func<string>>)(() => selectedName));
        builder.CloseComponent();
        builder.AddMarkupContent(16, $"<label {cssScope}>Name</label>");
        builder.CloseElement();

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "zp-shop-category-description");
        builder.AddAttribute(19, cssScope);
        builder.AddMarkupContent(20, $"<label class=\"form-label\" {cssScope}>Beschreibung</label>");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "zp-shop-category-html-editor");
        builder.AddAttribute(23, cssScope);
        // The key on the editor's wrapper changes with the language. Blazor then discards and
        // recreates the editor, so it loads the new language's description instead of keeping the
        // previous one.
        builder.SetKey(editorInstanceKey);
        builder.OpenComponent<HtmlWysiwygEditorComponent>(24);
        builder.AddComponentParameter(25, "EditorType", "minimal");
        builder.AddComponentParameter(26, "WidgetName", "Shop");
        builder.AddComponentParameter(27, "FieldName", "ShopCategoryDescription");
        builder.AddComponentParameter(28, "Language2", selectedLanguageCode);
        builder.AddComponentParameter(29, "Content", selectedDescription);
        builder.AddComponentParameter(30, "ContentChanged", EventCallback.Factory.Create<string>(this, value => selectedDescription = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "zp-shop-category-check pt-2");
        builder.AddAttribute(33, cssScope);
        builder.OpenComponent<DxCheckBox<bool>>(34);
        builder.AddComponentParameter(35, "CheckType", CheckType.Switch);
        // The active flag is bound directly to the edit model and does not vary by language.
        builder.AddComponentParameter(36, "Checked", editModel!.IsActive);
        builder.AddComponentParameter(37, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => editModel!.IsActive = value));
        builder.AddComponentParameter(38, "CheckedExpression", (Expression<Func<bool>>)(() => editModel!.IsActive));
        builder.AddAttribute(39, "ChildContent", (RenderFragment)(content => content.AddContent(0, "Aktiv")));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Single image picker bound to editModel.ImageOid. The image is not language-dependent, and
    /// any change counts as a draft change.
    /// </summary>
    private void renderImageTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-shop-category-pane");
        builder.AddAttribute(2, cssScope);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "zp-shop-category-form");
        builder.AddAttribute(5, cssScope);
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "zp-shop-category-image-field");
        builder.AddAttribute(8, cssScope);
        builder.AddMarkupContent(9, $"<label class=\"form-label\" {cssScope}>Bild</label>");
        builder.OpenComponent<ImageEnterComponent>(10);
        builder.AddComponentParameter(11, "EnableImageManagementButton", true);
        builder.AddComponentParameter(12, "SelectImageOnClick", false);
        builder.AddComponentParameter(13, "class", "zp-shop-category-image-select");
        builder.AddComponentParameter(14, "ImageObjectId", editModel!.ImageOid);
        builder.AddComponentParameter(15, "ImageObjectIdChanged", EventCallback.Factory.Create<string>(this, value => editModel!.ImageOid = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// SEO title and description for the selected language. The title updates on every keystroke,
    /// while the memo uses delayed input, so its value is pushed only after a pause in typing.
    /// </summary>
    private void renderSeoTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-shop-category-pane");
        builder.AddAttribute(2, cssScope);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "zp-shop-category-form");
        builder.AddAttribute(5, cssScope);

        builder.AddContent(6, (RenderFragment)renderLegalEntitySelector);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "zp-form-control pb-3");
        builder.AddAttribute(9, cssScope);
        builder.OpenComponent<DxTextBox>(10);
        builder.AddComponentParameter(11, "BindValueMode", BindValueMode.OnInput);
        builder.AddComponentParameter(12, "CssClass", "w-100");
        builder.AddComponentParameter(13, "Text", selectedSeoName);
        builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, value => selectedSeoName = value));
        builder.AddComponentParameter(15, "TextExpression", (Expression<Func<string>>)(() => selectedSeoName));
        builder.CloseComponent();
        builder.AddMarkupContent(16, $"<label {cssScope}>Titel</label>");
        builder.CloseElement();

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "zp-form-control");
        builder.AddAttribute(19, cssScope);
        builder.OpenComponent<DxMemo>(20);
        builder.AddComponentParameter(21, "ResizeMode", MemoResizeMode.Disabled);
        builder.AddComponentParameter(22, "Rows", 6);
        builder.AddComponentParameter(23, "BindValueMode", BindValueMode.OnDelayedInput);
        builder.AddComponentParameter(24, "CssClass", "zp-shop-category-seo-memo w-100");
        builder.AddComponentParameter(25, "spellcheck", "false");
        builder.AddComponentParameter(26, "Text", selectedSeoDescription);
        builder.AddComponentParameter(27, "TextChanged", EventCallback.Factory.Create<string>(this, value => selectedSeoDescription = value));
        builder.AddComponentParameter(28, "TextExpression", (Expression<Func<string>>)(() => selectedSeoDescription));
        builder.CloseComponent();
        builder.AddMarkupContent(29, $"<label {cssScope}>Beschreibung</label>");
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders nothing when the selector is hidden. Otherwise it shows a non-editable combo box
    /// whose value is the legal entity Id. The chosen Id is written to
    /// editModel.SelectedLegalEntityId, which is part of the draft comparison.
    /// </summary>
    private void renderLegalEntitySelector(RenderTreeBuilder builder)
    {
        if (!showLegalEntitySelector)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-form-control pb-3");
        builder.AddAttribute(2, cssScope);
        builder.OpenComponent<DxComboBox<LegalEntityOption, int?>>(3);
        builder.AddComponentParameter(4, "Data", legalEntityOptions);
        builder.AddComponentParameter(5, "TextFieldName", "Name");
        builder.AddComponentParameter(6, "ValueFieldName", "Value");
        builder.AddComponentParameter(7, "AllowUserInput", false);
        builder.AddComponentParameter(8, "CssClass", "w-100");
        builder.AddComponentParameter(9, "Value", editModel!.SelectedLegalEntityId);
        builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => editModel!.SelectedLegalEntityId = value));
        builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<int?>>)(() => editModel!.SelectedLegalEntityId));
        builder.CloseComponent();
        builder.AddMarkupContent(12, $"<label {cssScope}>Mandant</label>");
        builder.CloseElement();
    }

    /// <summary>
    /// Until the category has a stored Id, a hint replaces the toolbar and grid, stating that
    /// articles can be edited after the first save.
    /// </summary>
    private void renderArticlesTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-shop-category-pane");
        builder.AddAttribute(2, cssScope);

        if (!canUseArticleTab)
        {
            builder.AddMarkupContent(3, $"<div class=\"zp-shop-category-deferred\" {cssScope}>Artikel können nach dem ersten Speichern der Kategorie bearbeitet werden.</div>");
        }
        else
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "zp-shop-category-list-tab");
            builder.AddAttribute(6, cssScope);

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "zp-shop-category-toolbar");
            builder.AddAttribute(9, cssScope);
            builder.OpenComponent<DxToolbar>(10);
            builder.AddComponentParameter(11, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)renderToolbar);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddContent(13, (RenderFragment)renderArticlesGrid);

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// A single toolbar item labelled "Artikel" holds all article actions as its sub-items.
    /// </summary>
    private void renderToolbar(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxToolbarItem>(0);
        builder.AddComponentParameter(1, "Text", "Artikel");
        builder.AddAttribute(2, "Items", (RenderFragment)renderToolbarItems);
        builder.CloseComponent();
    }

    /// <summary>
    /// The enable flags are read on each render. BeginGroup starts new groups at Bearbeiten,
    /// Aktiv/Inaktiv setzen and Aus Kategorie entfernen.
    /// </summary>
    private void renderToolbarItems(RenderTreeBuilder builder)
    {
        builder.AddContent(0, toolbarItem("Neuer Artikel", "bi bi-tag", false, canNewArticle, NewArticleAsync));
        builder.AddContent(1, toolbarItem("Vorhandenen hinzufügen", "bi bi-plus", false, canAddExistingArticle, AddExistingArticleAsync));
        builder.AddContent(2, toolbarItem("Bearbeiten", "bi bi-pencil", true, canEditArticle, EditSelectedArticleAsync));
        builder.AddContent(3, toolbarItem("Löschen", "bi bi-trash", false, canDeleteArticles, DeleteSelectedArticlesAsync));
        builder.AddContent(4, toolbarItem("Aktiv/Inaktiv setzen", null, true, canToggleArticleActive, ToggleSelectedArticlesActiveAsync));
        builder.AddContent(5, toolbarItem("Duplizieren", null, false, canDuplicateArticle, DuplicateSelectedArticleAsync));
        builder.AddContent(6, toolbarItem("Aus Kategorie entfernen", "bi bi-x", true, canRemoveArticles, RemoveSelectedArticlesAsync));
    }

    /// <summary>
    /// The icon and BeginGroup parameters are added only when set, but their sequence numbers stay
    /// fixed so that Blazor's diffing is not disturbed. EventCallback wraps the task so the
    /// component re-renders after the handler completes.
    /// </summary>
    private RenderFragment toolbarItem(
        string text,
        string? iconCssClass,
        bool beginGroup,
        bool enabled,
        Func<Task> click) =>
        builder =>
        {
            builder.OpenComponent<DxToolbarItem>(0);
            builder.AddComponentParameter(1, "Text", text);
            if (iconCssClass != null)
            {
                builder.AddComponentParameter(2, "IconCssClass", iconCssClass);
            }

            if (beginGroup)
            {
                builder.AddComponentParameter(3, "BeginGroup", true);
            }

            builder.AddComponentParameter(4, "Enabled", enabled);
            builder.AddComponentParameter(5, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, click));
            builder.CloseComponent();
        };

    /// <summary>
    /// A multi-select grid whose selection is two-way bound through SelectedArticleItems, with
    /// focus tracking and row double-click editing. Rows are keyed by ArticleId, so selection and
    /// focus can be matched against the new row objects that each reload creates.
    /// </summary>
    private void renderArticlesGrid(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGrid>(0);
        builder.AddComponentParameter(1, "CssClass", "zp-shop-category-articles-grid");
        builder.AddComponentParameter(2, "VirtualScrollingEnabled", true);
        builder.AddComponentParameter(3, "Data", articles);
        builder.AddComponentParameter(4, "FocusedRowEnabled", true);
        builder.AddComponentParameter(5, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnArticleFocusedRowChanged));
        builder.AddComponentParameter(6, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnArticleRowDoubleClick));
        builder.AddComponentParameter(7, "AllowSelectRowByClick", true);
        builder.AddComponentParameter(8, "SelectionMode", GridSelectionMode.Multiple);
        builder.AddComponentParameter(9, "ShowSearchBox", true);
        builder.AddComponentParameter(10, "SearchBoxNullText", "Artikel suchen");
        builder.AddComponentParameter(11, "KeyFieldName", "ArticleId");
        // Search text is matched as entered rather than split into separate terms.
        builder.AddComponentParameter(12, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
        builder.AddComponentParameter(13, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
        builder.AddComponentParameter(14, "HighlightRowOnHover", true);
        builder.AddComponentParameter(15, "TextWrapEnabled", false);
        builder.AddComponentParameter(16, "SelectedDataItems", SelectedArticleItems);
        builder.AddComponentParameter(17, "SelectedDataItemsChanged",
            EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => SelectedArticleItems = value));
        builder.AddAttribute(18, "Columns", (RenderFragment)renderArticleColumns);
        builder.AddAttribute(19, "EmptyDataAreaTemplate",
            (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => empty =>
            {
                empty.OpenElement(0, "span");
                empty.AddAttribute(1, cssScope);
                empty.AddContent(2, DxGridHelper.GetEmptyDataAreaMessage<ShopArticleListRow>(emptyContext.Grid));
                empty.CloseElement();
            }));
        // Stores the rendered grid instance in articlesGrid.
        builder.AddComponentReferenceCapture(20, value => articlesGrid = (DxGrid)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders a selection column with select-all, then a thumbnail column that cannot be sorted,
    /// then the Name, Nr., Preis and Aktiv columns, each styled by the row's CSS class. A last
    /// column for FilterSearchString is hidden.
    /// </summary>
    private void renderArticleColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridSelectionColumn>(0);
        builder.AddComponentParameter(1, "Width", "32");
        builder.AddComponentParameter(2, "MinWidth", 32);
        builder.AddComponentParameter(3, "AllowReorder", (bool?)false);
        builder.AddComponentParameter(4, "AllowSelectAll", true);
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(5);
        builder.AddComponentParameter(6, "Caption", "Bild");
        builder.AddComponentParameter(7, "Width", "92");
        builder.AddComponentParameter(8, "MinWidth", 92);
        builder.AddComponentParameter(9, "AllowSort", (bool?)false);
        builder.AddComponentParameter(10, "AllowReorder", (bool?)false);
        builder.AddAttribute(11, "CellDisplayTemplate",
            (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cell =>
            {
                var row = (ShopArticleListRow)cellContext.DataItem;
                cell.OpenElement(0, "div");
                cell.AddAttribute(1, "class", "zp-shop-category-article-thumb");
                cell.AddAttribute(2, cssScope);
                // The img element is emitted only when the row has a non-blank image URL. It has
                // an empty alt text and loads lazily, so an article without an image leaves the
                // cell empty.
                if (!string.IsNullOrWhiteSpace(row.ImageUrl))
                {
                    cell.OpenElement(3, "img");
                    cell.AddAttribute(4, "src", row.ImageUrl);
                    cell.AddAttribute(5, "alt");
                    cell.AddAttribute(6, "loading", "lazy");
                    cell.AddAttribute(7, "decoding", "async");
                    cell.AddAttribute(8, cssScope);
                    cell.CloseElement();
                }

                cell.CloseElement();
            }));
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(12);
        builder.AddComponentParameter(13, "FieldName", "Name");
        builder.AddComponentParameter(14, "Caption", "Name");
        builder.AddComponentParameter(15, "MinWidth", 220);
        builder.AddComponentParameter(16, "AllowGroup", (bool?)false);
        builder.AddAttribute(17, "CellDisplayTemplate",
            (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cell =>
            {
                var row = (ShopArticleListRow)cellContext.DataItem;
                cell.OpenElement(0, "span");
                // The row's CSS class is applied to the content of every cell, giving the whole
                // row a per-article style.
                cell.AddAttribute(1, "class", row.RowCssClass);
                cell.AddAttribute(2, "title", row.Name);
                cell.AddAttribute(3, cssScope);
                cell.AddContent(4, row.Name);
                cell.CloseElement();
            }));
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(18);
        builder.AddComponentParameter(19, "FieldName", "Number");
        builder.AddComponentParameter(20, "Caption", "Nr.");
        builder.AddComponentParameter(21, "Width", "130");
        builder.AddComponentParameter(22, "MinWidth", 130);
        builder.AddComponentParameter(23, "AllowGroup", (bool?)false);
        builder.AddAttribute(24, "CellDisplayTemplate",
            (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cell =>
            {
                var row = (ShopArticleListRow)cellContext.DataItem;
                cell.OpenElement(0, "span");
                cell.AddAttribute(1, "class", row.RowCssClass);
                cell.AddAttribute(2, cssScope);
                cell.AddContent(3, row.Number);
                cell.CloseElement();
            }));
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(25);
        builder.AddComponentParameter(26, "FieldName", "Price");
        builder.AddComponentParameter(27, "Caption", "Preis");
        builder.AddComponentParameter(28, "Width", "120");
        builder.AddComponentParameter(29, "MinWidth", 120);
        builder.AddComponentParameter(30, "AllowGroup", (bool?)false);
        builder.AddAttribute(31, "CellDisplayTemplate",
            (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cell =>
            {
                var row = (ShopArticleListRow)cellContext.DataItem;
                cell.OpenElement(0, "span");
                cell.AddAttribute(1, "class", row.RowCssClass);
                cell.AddAttribute(2, cssScope);
                cell.AddContent(3, row.Price);
                cell.CloseElement();
            }));
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(32);
        builder.AddComponentParameter(33, "FieldName", "IsActive");
        builder.AddComponentParameter(34, "Caption", "Aktiv");
        builder.AddComponentParameter(35, "Width", "72");
        builder.AddComponentParameter(36, "MinWidth", 72);
        builder.AddComponentParameter(37, "AllowGroup", (bool?)false);
        builder.AddAttribute(38, "CellDisplayTemplate",
            (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cell =>
            {
                var row = (ShopArticleListRow)cellContext.DataItem;
                cell.OpenElement(0, "span");
                cell.AddAttribute(1, "class", row.RowCssClass);
                cell.AddAttribute(2, cssScope);
                cell.AddContent(3, row.IsActive);
                cell.CloseElement();
            }));
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(39);
        builder.AddComponentParameter(40, "FieldName", "FilterSearchString");
        builder.AddComponentParameter(41, "Visible", false);
        builder.AddComponentParameter(42, "AllowGroup", (bool?)false);
        builder.CloseComponent();
    }

    /// <summary>
    /// OK saves and closes. Abbrechen closes without storing the draft.
    /// </summary>
    private void renderFooter(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex w-100 justify-content-end gap-2");
        builder.AddAttribute(2, cssScope);

        builder.OpenElement(3, "button");
        builder.AddAttribute(4, "type", "button");
        builder.AddAttribute(5, "class", "btn btn-primary");
        // The OK button is disabled while an operation runs or while canSave is false. Blazor
        // omits the attribute when the value is false.
        builder.AddAttribute(6, "disabled", isSaving || !canSave);
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, SaveAndCloseAsync));
        builder.AddAttribute(8, cssScope);
        builder.AddContent(9, "OK");
        builder.CloseElement();

        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "class", "btn btn-secondary");
        // Abbrechen calls CloseAsync directly, so article changes already persisted still produce
        // an Ok result.
        builder.AddAttribute(13, "onclick", EventCallback.Factory.Create(this, CloseAsync));
        builder.AddAttribute(14, cssScope);
        builder.AddContent(15, "Abbrechen");
        builder.CloseElement();

        builder.CloseElement();
    }
}
