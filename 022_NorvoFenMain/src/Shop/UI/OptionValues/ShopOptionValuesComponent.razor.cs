/*
 * Edits shop option values inside a Blazored modal. Rows come from an edit coordinator, either all
 * visible values or one category, and are sorted by category and then by name for a DevExpress
 * grid. Each row's value is held as a string draft keyed by row key, next to a snapshot of its
 * original. The typed editor properties read and write the selected row's draft, and a row counts
 * as changed when its draft differs ordinally from that snapshot. Saving applies every draft,
 * validates the whole set, stores only the changed rows, and then reloads.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.UI.OptionValues;

public sealed partial class ShopOptionValuesComponent : RalvenorComponentBase, IAsyncDisposable
{
    private List<ShopOptionValuesComponentRow> values = new();
    private DxGrid? grid;
    private Exception? loadException;
    /// <summary>
    /// Keys compare ordinal ignore-case, so "Email-Use-Smtp" and "email-use-smtp" share one draft
    /// entry.
    /// </summary>
    private readonly Dictionary<string, string?> draftValues = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Snapshot taken when a draft is first created or rebuilt. Change detection and discard
    /// compare against it, and only initializeDraftValue writes it.
    /// </summary>
    private readonly Dictionary<string, string?> originalDraftValues = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Set as soon as CloseAsync runs, so popup close and disposal do not close the modal a second
    /// time.
    /// </summary>
    private bool didOkOrCancel;
    private bool initialized;
    /// <summary>
    /// Stays true after any successful save in this instance, so closing reports Ok even if later
    /// edits were discarded.
    /// </summary>
    private bool hasSavedChanges;
    private bool isSaving;
    /// <summary>
    /// Set by fillValues and consumed by the next OnAfterRenderAsync, because focusing needs the
    /// rendered grid reference.
    /// </summary>
    private bool focusSelectedAfterRender;
    private string? saveErrorMessage;
    private ShopOptionValuesComponentRow? selectedValue;

    [CascadingParameter] private BlazoredModalInstance? BlazoredModal { get; set; }
    [Parameter] public string? CategoryId { get; set; }
    [Parameter] public string? Caption { get; set; }

    /// <summary>
    /// Each access reads the host's shop context and throws InvalidOperationException when none
    /// exists. The coordinator below is built anew on every access, so it carries no state between
    /// calls.
    /// </summary>
    private ShopContext shopContext => NorvoFen.Main.AppHost.MainHost.Instance.ShopContext
        ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

    private ShopOptionValuesEditCoordinator coordinator => new(shopContext);
    /// <summary>
    /// An explicit Caption wins. With a category, the first loaded row's category is used, falling
    /// back to the generic text when no rows were loaded.
    /// </summary>
    private string popupCaption => Caption ?? (string.IsNullOrWhiteSpace(CategoryId)
        ? "Shop-Optionswerte"
        : values.FirstOrDefault()?.Category ?? "Shop-Optionswerte");

    /// <summary>
    /// All five bindings read and write the same selected-row draft and differ only in conversion.
    /// </summary>
    private string? CurrentTextValue
    {
        get => getCurrentDraftValue();
        set => setCurrentDraftValue(value);
    }

    private string? CurrentListValue
    {
        get => getCurrentDraftValue();
        set => setCurrentDraftValue(value);
    }

    private string? CurrentImageObjectId
    {
        get => getCurrentDraftValue();
        set => setCurrentDraftValue(value);
    }

    /// <summary>
    /// Round trip: a draft of "42" reads as 42, and writing 7 stores "7".
    /// </summary>
    private int CurrentIntegerValue
    {
        get => ConvertHelper.ToInt32(getCurrentDraftValue());
        set => setCurrentDraftValue(value.ToString());
    }

    /// <summary>
    /// Drafts are trimmed before conversion and written back as "True" or "False". If the original
    /// was "true", toggling off and on leaves "True", which the ordinal comparison counts as
    /// changed.
    /// </summary>
    private bool CurrentBooleanValue
    {
        get => ConvertHelper.ToBoolean(getCurrentDraftValue()?.Trim());
        set => setCurrentDraftValue(value ? bool.TrueString : bool.FalseString);
    }

    private IReadOnlyList<ShopOptionValueDropDownValue> selectedDropDownValues =>
        selectedValue?.ViewModel.Info.DropDownValues ?? Array.Empty<ShopOptionValueDropDownValue>();
    /// <summary>
    /// Checks every row on each access, creating any missing drafts on the way.
    /// </summary>
    private bool hasUnsavedDraftChanges => values.Any(IsValueDraftChanged);
    private bool selectedValueHasUnsavedDraftChanges => selectedValue is not null && IsValueDraftChanged(selectedValue);
    private bool canDiscardSelectedValue => selectedValue is not null && selectedValueHasUnsavedDraftChanges && !isSaving;
    private bool canResetSelectedValue => selectedValue is not null && !isSaving;
    /// <summary>
    /// Combines key and kind, so the editor instance changes whenever the selection moves to
    /// another row.
    /// </summary>
    private string editorInstanceKey => $"{selectedValue?.Key}|{selectedValue?.Kind}";

    /// <summary>
    /// In the email category, the first selection prefers the email-use-smtp row when it exists.
    /// </summary>
    private string? preferredInitialKey =>
        CategoryId.EqualsNoCase("email") ? "email-use-smtp" : null;

    private string editorKindText =>
        selectedValue?.Kind switch
        {
            ShopOptionValueKind.SingleLine => "Einzeilig",
            ShopOptionValueKind.MultiLine => "Mehrzeiliger Text",
            ShopOptionValueKind.Password => "Kennwort",
            ShopOptionValueKind.Boolean => "Ja/Nein",
            ShopOptionValueKind.List => "Liste",
            ShopOptionValueKind.Integer => "Zahl",
            ShopOptionValueKind.HTML => "HTML-Quelltext",
            ShopOptionValueKind.Image => "Bild",
            _ => "Wert"
        };

    /// <summary>
    /// Loading runs only on the first parameter set, so later parameter updates keep the drafts. A
    /// load failure is stored in loadException instead of propagating.
    /// </summary>
    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        if (initialized)
            return;

        initialized = true;

        try
        {
            fillValues();
        }
        catch (Exception ex)
        {
            loadException = ex;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // The flag is cleared before focusing, so each fillValues call focuses once.
        if (!focusSelectedAfterRender)
            return;

        focusSelectedAfterRender = false;
        focusSelectedRow();
    }

    /// <summary>
    /// With resetDrafts set, all drafts and snapshots are rebuilt from the freshly loaded view
    /// models, dropping unsaved edits.
    /// </summary>
    private void fillValues(string? preferredKey = null, bool resetDrafts = true)
    {
        values = (string.IsNullOrWhiteSpace(CategoryId)
                ? coordinator.LoadVisibleValues()
                : coordinator.LoadCategoryValues(CategoryId))
            .Select(viewModel => new ShopOptionValuesComponentRow(viewModel))
            .OrderBy(row => row.Category)
            .ThenBy(row => row.Name)
            .ToList();

        if (resetDrafts)
        {
            draftValues.Clear();
            originalDraftValues.Clear();

            foreach (var value in values)
                initializeDraftValue(value, overwrite: true);
        }

        // Selection falls back from preferredKey to the current key, then to preferredInitialKey,
        // then to the first row. An empty list leaves it null. After saving with row "x" selected,
        // "x" stays selected in the reloaded list.
        string? key = preferredKey ?? selectedValue?.Key ?? preferredInitialKey;
        selectedValue = values.FirstOrDefault(row => row.Key.EqualsNoCase(key))
                        ?? values.FirstOrDefault();
        ensureDraftValue(selectedValue);
        focusSelectedAfterRender = selectedValue is not null;
    }

    private void initializeDraftValue(ShopOptionValuesComponentRow row, bool overwrite)
    {
        // Blank-keyed rows never get drafts. Both lookups then return null, so such rows read as
        // unchanged.
        if (string.IsNullOrWhiteSpace(row.Key))
            return;

        // Without overwrite an existing draft is kept, so the lazy calls from getters never wipe
        // user edits.
        if (!overwrite && originalDraftValues.ContainsKey(row.Key))
            return;

        string? originalValue = coordinator.CreateDraftValue(row.ViewModel);
        draftValues[row.Key] = originalValue;
        originalDraftValues[row.Key] = originalValue;
    }

    private void ensureDraftValue(ShopOptionValuesComponentRow? row)
    {
        if (row is null)
            return;

        initializeDraftValue(row, overwrite: false);
    }

    private string? getCurrentDraftValue()
    {
        if (selectedValue is null)
            return null;

        ensureDraftValue(selectedValue);
        return getDraftValue(selectedValue);
    }

    private string? getDraftValue(ShopOptionValuesComponentRow row)
    {
        return draftValues.TryGetValue(row.Key, out string? value) ? value : null;
    }

    private void setCurrentDraftValue(string? value)
    {
        if (selectedValue is null)
            return;

        // An ordinally equal value returns early, so repeated binding writes do not reload the
        // grid. A real change clears the save error and reloads so excerpts and styling follow the
        // draft.
        if (draftValues.TryGetValue(selectedValue.Key, out string? currentValue) &&
            string.Equals(currentValue, value, StringComparison.Ordinal))
        {
            return;
        }

        draftValues[selectedValue.Key] = value;
        saveErrorMessage = null;
        grid?.Reload();
    }

    private bool IsValueDraftChanged(ShopOptionValuesComponentRow row)
    {
        ensureDraftValue(row);
        string? originalValue = originalDraftValues.TryGetValue(row.Key, out string? value) ? value : null;
        // The comparison is ordinal, so "Abc" against an original "abc" counts as changed.
        return !string.Equals(getDraftValue(row), originalValue, StringComparison.Ordinal);
    }

    private string? GetValueExcerpt(ShopOptionValuesComponentRow row)
    {
        ensureDraftValue(row);
        return coordinator.CreateDraftValueExcerpt(row.ViewModel, getDraftValue(row));
    }

    private string GetValueCssClass(ShopOptionValuesComponentRow row)
    {
        ensureDraftValue(row);
        // The class reflects the draft, not the stored value, so resetting shows the default
        // styling before saving.
        return coordinator.IsDefaultDraftValue(row.ViewModel, getDraftValue(row))
            ? "zp-shop-option-values-default-value"
            : string.Empty;
    }

    /// <summary>
    /// Focus changes and row clicks both end in SelectValueAsync.
    /// </summary>
    private async Task OnFocusedRowChanged(GridFocusedRowChangedEventArgs args)
    {
        if (args.DataItem is not ShopOptionValuesComponentRow row)
            return;

        await SelectValueAsync(row);
    }

    private async Task OnRowClick(GridRowClickEventArgs args)
    {
        if (args.Grid.GetDataItem(args.VisibleIndex) is not ShopOptionValuesComponentRow row)
            return;

        await SelectValueAsync(row);
    }

    private async Task SelectValueAsync(ShopOptionValuesComponentRow row)
    {
        // Reselecting the current key does nothing and skips the re-render.
        if (row.Key.EqualsNoCase(selectedValue?.Key))
            return;

        selectedValue = row;
        ensureDraftValue(selectedValue);

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Does nothing when no row changed.
    /// </summary>
    private async Task SaveAllChangedValuesAsync()
    {
        var changedValues = values.Where(IsValueDraftChanged).ToList();

        if (changedValues.Count <= 0)
            return;

        try
        {
            isSaving = true;
            saveErrorMessage = null;
            string? preferredKey = selectedValue?.Key;

            // Every draft, changed or not, is applied before validating, so Validate sees the
            // complete set. A ValidationException therefore stops the save before anything is
            // stored.
            foreach (var value in values)
                coordinator.ApplyDraftValue(value.ViewModel, getDraftValue(value));

            coordinator.Validate(values.Select(row => row.ViewModel));

            foreach (var value in changedValues)
                coordinator.Store(value.ViewModel);

            hasSavedChanges = true;
            // Reloading resets all drafts to the stored values and keeps the previous selection.
            // Error paths skip this, so the drafts survive for correction.
            fillValues(preferredKey);
            // Three changed rows produce "3 Shop-Optionswerte wurden gespeichert."
            Toast.ShowSuccess(changedValues.Count == 1
                ? "Der Shop-Optionswert wurde gespeichert."
                : $"{changedValues.Count} Shop-Optionswerte wurden gespeichert.");
        }
        catch (ValidationException ex)
        {
            saveErrorMessage = ex.Message;
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
        }

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Closes only if nothing is left unsaved afterwards. A failed validation leaves the drafts
    /// changed, so the popup stays open and shows the error. Without changes it closes at once.
    /// </summary>
    private async Task SaveAndCloseAsync()
    {
        if (hasUnsavedDraftChanges && !isSaving)
            await SaveAllChangedValuesAsync();

        if (!isSaving && !hasUnsavedDraftChanges)
            await CloseAsync();
    }

    /// <summary>
    /// Restores the selected draft from its snapshot. The grid reloads even when nothing was
    /// restored.
    /// </summary>
    private async Task DiscardSelectedDraftAsync()
    {
        if (selectedValue is not null && originalDraftValues.TryGetValue(selectedValue.Key, out string? originalValue))
        {
            draftValues[selectedValue.Key] = originalValue;
            saveErrorMessage = null;
        }

        grid?.Reload();
        await InvokeAsync(StateHasChanged);
    }

    private async Task ResetSelectedValueAsync()
    {
        if (selectedValue is null)
            return;

        // Only the draft is reset. The default still needs saving, and it counts as changed when
        // it differs from the original.
        draftValues[selectedValue.Key] = coordinator.CreateDefaultDraftValue(selectedValue.ViewModel);
        saveErrorMessage = null;
        grid?.Reload();
        await InvokeAsync(StateHasChanged);
    }

    private void focusSelectedRow()
    {
        if (grid is null || selectedValue is null)
            return;

        // The position in values is used as the grid's row index. A missing key leaves the focus
        // unchanged.
        int rowIndex = values.FindIndex(row => row.Key.EqualsNoCase(selectedValue.Key));

        if (rowIndex >= 0)
            grid.SetFocusedRowIndex(rowIndex);
    }

    private async Task CloseAsync()
    {
        didOkOrCancel = true;

        // The Ok result carries SavedChanges. Without saved changes the modal is cancelled
        // instead.
        if (hasSavedChanges)
            await BlazoredModal!.CloseAsync(ModalResult.Ok(new ShopOptionValuesComponentResult { SavedChanges = true }));
        else
            await BlazoredModal!.SafeCancelAsync();
    }

    /// <summary>
    /// Popup close and disposal both route through CloseAsync unless it already ran, so the modal
    /// receives a result however the dialog ends.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
            await CloseAsync();
    }

    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
            await CloseAsync();
    }
}
