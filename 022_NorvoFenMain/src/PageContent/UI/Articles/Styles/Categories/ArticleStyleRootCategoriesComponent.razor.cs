/*
 * Edits the project's root style categories in a modal dialog. On the first parameter set it loads
 * clones of the style manager's categories into a local row list. Add, edit and delete change only
 * that list, with add and edit using a child category dialog. Saving writes the list back and
 * closes with an OK result. Selection is kept in selectedRow and a one-item selectedRows list for
 * the grid, and a flag asks the next render to move grid focus to the selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.Main.UI.Helper;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Categories;

public sealed partial class ArticleStyleRootCategoriesComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Working copy of the categories; changes reach the style manager only when SaveAsync runs.
    /// </summary>
    private List<ArticleStyleRootCategoryRow> rows = new();

    private DxGrid? grid;
    private Exception? loadException;
    /// <summary>
    /// Set by save and cancel so that OnPopupClosed and DisposeAsync do not cancel a second time.
    /// </summary>
    private bool didOkOrCancel;
    private bool initialized;
    private bool isSaving;
    /// <summary>
    /// Consumed once in OnAfterRenderAsync, so focus is set only after the grid has rendered the
    /// current rows.
    /// </summary>
    private bool focusSelectedAfterRender;
    private IReadOnlyList<object>? selectedRows;

    private ArticleStyleRootCategoryRow? selectedRow;

    [CascadingParameter]
    private BlazoredModalInstance? BlazoredModal { get; set; }

    [Inject]
    private IModalService Modal { get; set; } = default!;

    private bool canEdit =>
        selectedRow is not null && !isSaving;

    private bool canDelete =>
        selectedRow is not null && !isSaving;

    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        // OnParametersSet can run many times, but rows load only once, so local edits are not
        // thrown away by a later parameter update.
        if (initialized)
            return;

        initialized = true;

        try
        {
            loadRows();
        }
        catch (Exception ex)
        {
            // A load failure is stored rather than thrown.
            loadException = ex;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (!focusSelectedAfterRender)
            return;

        focusSelectedAfterRender = false;
        focusSelectedRow();
    }

    private void loadRows(
        WebStyleRootCategory? preferredCategory = null)
    {
        var categories =
            MainHost.Instance.Project.StyleManager.GetCategories();

        categories.Sort();

        // Each category is cloned, so edits in this dialog leave the manager's objects unchanged
        // until save.
        rows = categories
            .Select(category => new ArticleStyleRootCategoryRow(
                ArticleStyleCategoryCloneHelper.CloneRoot(category)))
            .ToList();

        // With no preferred category, the row whose Key matches the previous selection is kept,
        // else the first row. With one, findByCategory is tried, else the first row. An empty list
        // gives null.
        selectedRow =
            preferredCategory is null
                ? rows.FirstOrDefault(
                    row => row.Key == selectedRow?.Key)
                  ?? rows.FirstOrDefault()
                : findByCategory(preferredCategory)
                  ?? rows.FirstOrDefault();

        selectedRows = selectedRow is null
            ? Array.Empty<object>()
            : new List<object>
            {
                selectedRow
            };

        focusSelectedAfterRender = selectedRow is not null;
    }

    private ArticleStyleRootCategoryRow?
        findByCategory(
            WebStyleRootCategory category)
    {
        // A row matches if either its InternalName or its UIName equals the category's, ignoring
        // case; the first such row wins.
        return rows.FirstOrDefault(row =>
            row.Category.InternalName
                .EqualsNoCase(category.InternalName)
            || row.Category.UIName
                .EqualsNoCase(category.UIName));
    }

    private async Task OnFocusedRowChanged(
        GridFocusedRowChangedEventArgs args)
    {
        if (args.DataItem is not
            ArticleStyleRootCategoryRow row)
        {
            return;
        }

        selectedRow = row;

        selectedRows = new List<object>
        {
            row
        };

        await InvokeAsync(StateHasChanged);
    }

    private async Task OnRowDoubleClick(
        GridRowClickEventArgs args)
    {
        // The grid's focused item is used, not the clicked row; if it is not a row, the existing
        // selection is edited.
        if (args.Grid.GetFocusedDataItem() is
            ArticleStyleRootCategoryRow row)
        {
            selectedRow = row;

            selectedRows = new List<object>
            {
                row
            };
        }

        await EditSelectedCategoryAsync();
    }

    private async Task NewCategoryAsync()
    {
        var result = await ArticleStyleRootCategoryComponentHelper
            .ShowArticleStyleRootCategoryComponent(
                Modal,
                new WebStyleRootCategory());

        // A null result or null Category means the child dialog gave nothing back, so the list is
        // left as it is.
        if (result?.Category is null)
            return;

        var row = new ArticleStyleRootCategoryRow(
            result.Category);

        rows.Add(row);

        sortRows();

        selectedRow = row;

        selectedRows = new List<object>
        {
            row
        };

        focusSelectedAfterRender = true;

        await InvokeAsync(StateHasChanged);
    }

    private async Task EditSelectedCategoryAsync()
    {
        if (selectedRow is null)
            return;

        var result = await ArticleStyleRootCategoryComponentHelper
            .ShowArticleStyleRootCategoryComponent(
                Modal,
                selectedRow.Category);

        if (result?.Category is null)
            return;

        // The same row object is kept, so selectedRow still refers to it after sortRows builds a
        // new list.
        selectedRow.Category = result.Category;

        sortRows();

        selectedRows = new List<object>
        {
            selectedRow
        };

        focusSelectedAfterRender = true;

        await InvokeAsync(StateHasChanged);
    }

    private async Task DeleteSelectedCategoryAsync()
    {
        if (selectedRow is null)
            return;

        var selectedIndex = rows.IndexOf(selectedRow);

        rows.Remove(selectedRow);

        // Keeps the position, clamped to the end. With three rows, deleting index 2 leaves two,
        // and Math.Min(2, 1) selects index 1; deleting index 0 selects the row that moved into
        // index 0.
        selectedRow = rows.Count == 0
            ? null
            : rows[Math.Min(selectedIndex, rows.Count - 1)];

        selectedRows = selectedRow is null
            ? Array.Empty<object>()
            : new List<object>
            {
                selectedRow
            };

        focusSelectedAfterRender = selectedRow is not null;

        await InvokeAsync(StateHasChanged);
    }

    private void sortRows()
    {
        rows = rows
            .OrderBy(row => row.OrderPosition)
            .ThenBy(row => row.UIName)
            .ToList();
    }

    private void focusSelectedRow()
    {
        if (grid is null || selectedRow is null)
            return;

        // The row is found by Key because sorting may have moved it, and its position in rows is
        // used as the grid row index.
        var rowIndex = rows.FindIndex(row =>
            row.Key == selectedRow.Key);

        if (rowIndex >= 0)
            grid.SetFocusedRowIndex(rowIndex);
    }

    private async Task SaveAsync()
    {
        try
        {
            isSaving = true;

            // Categories are written in the current row order.
            MainHost.Instance.Project.StyleManager.SetCategories(
                rows.Select(row => row.Category));

            // Set before closing so the popup-closed and dispose paths do not cancel after the OK
            // result.
            didOkOrCancel = true;

            await BlazoredModal!.CloseAsync(
                ModalResult.Ok(
                    new ArticleStyleRootCategoriesComponentResult
                    {
                        SavedChanges = true
                    }));

            return;
        }
        catch (Exception ex)
        {
            // On failure the dialog stays open, and the finally block clears isSaving so edit and
            // delete work again.
            MainHost.Instance
                .NotifyAboutException(ex);
        }
        finally
        {
            isSaving = false;
        }
    }

    private async Task CancelAsync()
    {
        didOkOrCancel = true;

        await BlazoredModal.SafeCancelAsync();
    }

    private async Task OnPopupClosed()
    {
        // Closing the popup without save or cancel counts as a cancel.
        if (!didOkOrCancel)
        {
            await CancelAsync();
        }
    }

    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await CancelAsync();
        }
    }
}
