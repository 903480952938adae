/*
 * Shows the current project's image asset categories as a tree and lets the user create, rename,
 * delete and import into them through a context menu. On the first parameter set, doFill builds
 * Model.TreeDataSource from the project's asset manager. When the user picks a tree node, the
 * choice goes to the parent through SelectedCategoryChanged and into Model.SelectedCategoryId. A
 * right-click or a click on a node's menu icon records that node in treeContextMenuCurrentModel,
 * which updateUi and every menu handler read. Handlers write to the project, patch TreeDataSource
 * in place and set _treeNodeToSelect, which OnAfterRender applies to the tree after the next
 * render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Assets.UI.Files.Main.Models;
using NorvoFen.Main.Assets.UI.Files.Other.EditName;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Files.Other;
using NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.DataLayer.BAL.Elements;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Files.Main.Content;

/// <summary>
/// Markup is built by hand in BuildRenderTree and its helper methods rather than from a template.
/// </summary>
public sealed class FileAssetCategoriesComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase
{
    /// <summary>
    /// Shared with the parent: this component fills TreeDataSource and writes SelectedCategoryId,
    /// and a null TreeDataSource shows the loading placeholder instead of the tree.
    /// </summary>
    [Parameter] public AssetManagementFilesComponentModel Model { get; set; }

    [Parameter] public EventCallback<FileAssetCategoriesCategoryChangedEventArgs> SelectedCategoryChanged { get; set; }
    [Parameter] public EventCallback<FileAssetCategoriesReloadCategoryFilesEventArgs> ReloadCategoryFiles { get; set; }

    /// <summary>
    /// Not called here; it is handed on to the import dialog helper as a way to run work with a
    /// progress text.
    /// </summary>
    [Parameter] public Func<string, Func<Task>, Task> RunLocalProgressAsync { get; set; }

    private NorvoFen.Main.UI.Base.ZetaDxTreeView tree;

    /// <summary>
    /// Pending selection request: set it and trigger a render, and OnAfterRender expands, selects
    /// and opens the matching node, then clears it.
    /// </summary>
    private WebAssetCategoryCompactViewModel _treeNodeToSelect;

    private DxContextMenu contextMenuCategory;

    /// <summary>
    /// These flags feed the Enabled parameters in buildContextMenuItems and are recomputed by
    /// updateUi whenever the context node or the list changes.
    /// </summary>
    private bool canNewChildCategory = false;
    private bool canRenameCategory = false;
    private bool canDeleteCategory = false;
    private bool canImportIntoCategory = false;
    private bool canShowUnusedFiles = false;

    private void updateUi()
    {
        // Rename and delete need both a positive Id and a positive ParentId, so {Id 5, ParentId 1}
        // enables them while a root node such as {Id 1, ParentId 0} does not.
        canRenameCategory = treeContextMenuCurrentModel is { Id: > 0, ParentId: > 0 };
        canDeleteCategory = treeContextMenuCurrentModel is { Id: > 0, ParentId: > 0 };
        // Creating a child or importing only needs some node to be chosen.
        canNewChildCategory = treeContextMenuCurrentModel != null;
        canImportIntoCategory = treeContextMenuCurrentModel != null;
        canShowUnusedFiles = true;
    }

    /// <summary>
    /// Makes doFill run once: later parameter updates from the parent do not rebuild the list,
    /// which would drop in-place edits and jump back to the first node.
    /// </summary>
    private bool _didInitiallyFill;

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        if (_didInitiallyFill)
        {
            return;
        }

        _didInitiallyFill = true;
        doFill();
        updateUi();
    }

    /// <summary>
    /// Takes the category from the node's bound data item, and reports 0 when that item is null;
    /// the parent is notified before Model.SelectedCategoryId is updated.
    /// </summary>
    private async Task SelectionChanged(TreeViewNodeEventArgs obj)
    {
        if (obj.NodeInfo != null)
        {
            var model = (WebAssetCategoryCompactViewModel)obj.NodeInfo.DataItem;
            await SelectedCategoryChanged.InvokeAsync(new FileAssetCategoriesCategoryChangedEventArgs
                { CategoryId = model?.Id ?? 0 });
            if (Model != null)
            {
                Model.SelectedCategoryId = model?.Id ?? 0;
            }
        }
    }

    /// <summary>
    /// Single-button warning: the cancel button, labelled OK, is the only button shown. The target
    /// selector mounts the alert inside this component's div, whose id is set in BuildRenderTree.
    /// </summary>
    private Task<SweetAlertResult> askMessageBox(string msg)
    {
        return ModalRefCountGuard.GuardCallAsync(async () =>
        {
            return await Swal.FireAsync(new SweetAlertOptions
            {
                Title = msg,
                Icon = SweetAlertIcon.Warning,
                CancelButtonText = "OK",
                ShowConfirmButton = false,
                ShowCancelButton = true,
                FocusCancel = true,
                Target = "#FileAssetCategoriesComponent"
            });
        });
    }

    /// <summary>
    /// Creates a child category under the context node, after asking for a name that must avoid the
    /// names from getForbiddenNames.
    /// </summary>
    private async Task OnNewChildCategory(ContextMenuItemClickEventArgs obj)
    {
        if (treeContextMenuCurrentModel == null)
        {
            return;
        }

        var project = MainHost.Instance.Project;
        var category = project.AssetManager.GetAssetCategoryByID(treeContextMenuCurrentModel.Id);

        if (category == null)
        {
            return;
        }

        // A null ignore value exempts no name from the forbidden list.
        var forb = getForbiddenNames(ignore: null);
        var res = await EditNameComponentHelper.ShowAssetManagementEditNameComponentIntelli(Modal, isNew: true, 0, forbidden: forb);
        // A null result means the name dialog was cancelled.
        if (res == null)
        {
            return;
        }

        // The type is Image so the new category passes the same filter doFill uses when it builds
        // the list.
        var newCategory = new WebAssetCategory(project)
        {
            ParentID = treeContextMenuCurrentModel.Id,
            Type = RuntimeBusinessLogic.Webbing.Assets.AssetType.Image,
            UIName = res.Name
        };

        // Stored before the view model is built, so the model copies ID and ParentID as they stand
        // after storing.
        newCategory.Store(StoreInformation.All);

        var newModel = new WebAssetCategoryCompactViewModel
        {
            Id = newCategory.ID,
            ParentId = newCategory.ParentID,
            Name = newCategory.UINameIntelligent
        };
        // Added to the existing list instead of refilling it, so the other nodes keep their state;
        // the tree picks the new node up through its Data parameter on re-render.
        Model?.TreeDataSource?.Add(newModel);
        updateUi();

        _treeNodeToSelect = newModel;

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Renames the context node's category in the project and mirrors the new name into its view
    /// model.
    /// </summary>
    private async Task OnRenameCategory(ContextMenuItemClickEventArgs obj)
    {
        if (treeContextMenuCurrentModel == null)
        {
            return;
        }

        var project = MainHost.Instance.Project;
        var category = project.AssetManager.GetAssetCategoryByID(treeContextMenuCurrentModel.Id);

        if (category == null)
        {
            return;
        }

        // Passing the current name as ignore keeps an unchanged name from being rejected as a
        // duplicate of itself: with siblings "A" and "B", renaming "B" forbids only "A".
        var forb = getForbiddenNames(category.UINameIntelligent);
        var res = await EditNameComponentHelper.ShowAssetManagementEditNameComponentIntelli(
            Modal,
            isNew: false,
            treeContextMenuCurrentModel.Id,
            forbidden: forb,
            alternativeName: category.ParentID <= 0 ? Resources.Str_UIAssets_RootNodeText : null);

        if (res == null)
        {
            return;
        }

        category.UIName = res.Name;
        category.Store(StoreInformation.All);
        // Updating the view model name lets the tree show the new text without a refill.
        treeContextMenuCurrentModel.Name = res.Name;
        updateUi();

        _treeNodeToSelect = treeContextMenuCurrentModel;

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Collects the names of all list entries that share the context node's ParentId, drops empty
    /// names and any entry equal to ignore (every duplicate of it too), and returns them as an
    /// array.
    /// </summary>
    private string[] getForbiddenNames(string ignore)
    {
        if (treeContextMenuCurrentModel == null)
        {
            return [];
        }

        var ret = Model?.TreeDataSource
            ?.Where(d => d.ParentId == treeContextMenuCurrentModel.ParentId)
            .Where(d => string.IsNullOrEmpty(ignore) || d.Name != ignore)
            .Select(d => d.Name)
            .Where(d => !string.IsNullOrEmpty(d))
            .Select(d => d);

        // The chain above yields null when Model or TreeDataSource is null, so the result is then
        // an empty array.
        ret ??= [];

        return ret.ToArray();
    }

    /// <summary>
    /// Deletes the context node's category only if its source folder on disk is missing or empty,
    /// and only after the user confirms.
    /// </summary>
    private async Task OnDeleteCategory(ContextMenuItemClickEventArgs obj)
    {
        if (treeContextMenuCurrentModel == null)
        {
            return;
        }

        var project = MainHost.Instance.Project;
        var category = project.AssetManager.GetAssetCategoryByID(treeContextMenuCurrentModel.Id);

        if (category == null)
        {
            return;
        }

        // A folder that exists and holds any subfolder or file blocks the delete.
        if (category.SourceFolderAbsolute.Exists
            && (category.SourceFolderAbsolute.SafeGetDirectories().Length > 0
                ||
                category.SourceFolderAbsolute.SafeGetFiles().Length > 0))
        {
            var msg = "";
            // The folder is listed again so the message can match the case: both subfolders and
            // files, subfolders only, or files only.
            var haveFolders = (category.SourceFolderAbsolute.SafeGetDirectories().Length > 0);
            var haveFiles = (category.SourceFolderAbsolute.SafeGetFiles().Length > 0);
            if (haveFolders)
            {
                if (haveFiles)
                {
                    msg = "Bitte löschen Sie zuerst alle Dateien und enthaltenen Ordner in diesem Ordner.";
                }
                else
                {
                    msg = "Bitte löschen Sie zuerst alle enthaltenen Ordner in diesem Ordner.";
                }
            }
            else
            {
                msg = "Bitte löschen Sie zuerst alle Dateien in diesem Ordner.";
            }

            // The alert's result is not used; the method returns whatever the user clicks.
            await askMessageBox(msg);

            return;
        }

        // The confirmation defaults to its second button, Cancel, so pressing Enter does not
        // delete.
        var res = await MessageBoxComponentHelper.ShowMessageBox(
            Modal, Swal,
            new MessageBoxComponentInformation
            {
                Text = $"Möchten Sie den Ordner wirklich endgültig löschen?",
                Buttons = System.Windows.Forms.MessageBoxButtons.OKCancel,
                Icon = System.Windows.Forms.MessageBoxIcon.Question,
                DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2,
                Presentation = MessageBoxPresentation.SweetAlert,
                SweetAlertTarget = "#FileAssetCategoriesComponent"
            }.SetButtonText(
                System.Windows.Forms.DialogResult.OK, "Ordner löschen")
            .SetButtonText(
                System.Windows.Forms.DialogResult.Cancel, "Abbrechen"));


        // Only OK deletes. The node leaves the list, and the first remaining node, or none if the
        // list is empty, is selected on the next render.
        if (res.Result == System.Windows.Forms.DialogResult.OK)
        {
            category.Delete(StoreInformation.All);
            Model?.TreeDataSource?.Remove(treeContextMenuCurrentModel);
            updateUi();
            _treeNodeToSelect = Model?.TreeDataSource?.FirstOrDefault();
        }
    }

    /// <summary>
    /// Import runs as a task on the idle queue: it shows the import dialog for the category and, on
    /// OK, queues a second task that asks the parent to reload the file list.
    /// </summary>
    private void OnImportIntoCategory(ContextMenuItemClickEventArgs obj)
    {
        if (treeContextMenuCurrentModel == null)
        {
            return;
        }

        var project = MainHost.Instance.Project;
        var category = project.AssetManager.GetAssetCategoryByID(treeContextMenuCurrentModel.Id);

        if (category == null)
        {
            return;
        }

        MainHost.Instance.IdleQueueProcessor.AddAsync("Dateien importieren", async () =>
        {
            var res =
                await AssetManagementFilesComponentUiHelper.ShowFileImportDialogIntelligent(category, Context.MainForm,
                    RunLocalProgressAsync);
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Dateienliste nach Import aktualisieren.", async () =>
                {
                    // The context node field is read when this queued task runs, not at the time
                    // of the click.
                    await ReloadCategoryFiles.InvokeAsync(new FileAssetCategoriesReloadCategoryFilesEventArgs
                        { CategoryId = treeContextMenuCurrentModel?.Id ?? 0 });
                });
            }
        });
    }

    /// <summary>
    /// Runs the unused-files wizard, then asks the parent to reload files for the context node's
    /// Id, or 0 when no node is chosen.
    /// </summary>
    private async Task OnShowUnusedFiles(ContextMenuItemClickEventArgs obj)
    {
        await CheckOrphanedFileAssetsWizardComponentHelper.ShowCheckOrphanedFileAssetsWizardComponentIntelli(Modal);
        await ReloadCategoryFiles.InvokeAsync(new FileAssetCategoriesReloadCategoryFilesEventArgs
            { CategoryId = treeContextMenuCurrentModel?.Id ?? 0 });
    }

    private ITreeViewNodeInfo CurrentlySelectedTreeNode => tree?.GetSelectedNodeInfo();

    /// <summary>
    /// Its MainForm is passed to the import dialog helper.
    /// </summary>
    [Inject] private MainFormContext Context { get; set; }

    /// <summary>
    /// Selects and expands the clicked node first so the tree highlights what the menu acts on,
    /// then stores that node for the handlers. updateUi runs before the menu opens so the item
    /// flags match this node.
    /// </summary>
    private async Task OnContextMenu(MouseEventArgs e, WebAssetCategoryCompactViewModel model)
    {
        tree?.SelectNode(n => n.DataItem == model);
        tree?.ExpandToNode(n => n.DataItem == model);
        treeContextMenuCurrentNode = CurrentlySelectedTreeNode;
        treeContextMenuCurrentModel = model;
        updateUi();
        if (contextMenuCategory != null)
        {
            await contextMenuCategory.ShowAsync(e);
        }
    }


    private ITreeViewNodeInfo treeContextMenuCurrentNode;
    private WebAssetCategoryCompactViewModel treeContextMenuCurrentModel;

    /// <summary>
    /// Loads only Image categories, turns them into the flat view-model list and sorts it, then
    /// queues the first entry for selection. First() throws on an empty list; the null-conditional
    /// only guards a null list.
    /// </summary>
    private void doFill()
    {
        if (Model == null)
        {
            return;
        }

        var project = MainHost.Instance.Project;

        var orig = project.AssetManager.GetAllAssetCategories().Where(c => c.Type == AssetType.Image).ToList();

        Model.TreeDataSource = orig.Transform();
        Model.TreeDataSource.SortIntelli();
        _treeNodeToSelect = Model.TreeDataSource?.First();
    }

    /// <summary>
    /// Applies a pending selection once the tree has rendered: expand the path to it, select it,
    /// then expand the node itself. Matching is by Id, so it still works after the list objects are
    /// replaced.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_treeNodeToSelect != null)
        {
            tree?.ExpandToNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
            tree?.SelectNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
            tree?.SetNodeExpanded(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id, true);
            _treeNodeToSelect = null;
        }
    }

    /// <summary>
    /// Sequence numbers are fixed constants that the renderer uses to diff renders. The helper
    /// methods use ranges that fit between these numbers (8–42, 55–59, 61–73), so each position
    /// stays unique and stable.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // This id is the selector both alerts use as their target.
        builder.AddAttribute(1, "id", "FileAssetCategoriesComponent");
        builder.AddAttribute(2, "class", "h-100");

        // Model is null, or doFill has not yet filled the list.
        if (Model?.TreeDataSource == null)
        {
            builder.OpenComponent<Loading>(3);
            builder.AddComponentParameter(4, "AlternativeText", "Kategorien laden…");
            builder.AddComponentParameter(5, "CssClass", "p-3");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<DxContextMenu>(6);
            builder.AddAttribute(7, "Items", (RenderFragment)buildContextMenuItems);
            // The captured reference is what OnContextMenu calls ShowAsync on; it stays null until
            // the list is rendered.
            builder.AddComponentReferenceCapture(43, value => contextMenuCategory = (DxContextMenu)value);
            builder.CloseComponent();

            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "h-100 p-3 pe-0 zp-scrollbar");

            builder.OpenComponent<NorvoFen.Main.UI.Base.ZetaDxTreeView>(46);
            builder.AddComponentParameter(47, "Data", Model.TreeDataSource);
            builder.AddComponentParameter(48, "CssClass", "");
            builder.AddComponentParameter(49, "ExpandButtonIconCssClass", "bi bi-chevron-right");
            builder.AddComponentParameter(50, "CollapseButtonIconCssClass", "bi bi-chevron-down");
            builder.AddComponentParameter(51, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.ButtonClickOrDoubleClick);
            builder.AddComponentParameter(52, "AllowSelectNodes", true);
            builder.AddComponentParameter(53, "SelectionChanged",
                EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, SelectionChanged));
            builder.AddAttribute(54, "DataMappings", (RenderFragment)buildDataMappings);
            // Each node's text comes from buildNodeText, which casts the node's data item back to
            // the category view model.
            builder.AddAttribute(60, "NodeTextTemplate",
                (RenderFragment<ITreeViewNodeInfo>)(context => nodeBuilder =>
                    buildNodeText(nodeBuilder, (WebAssetCategoryCompactViewModel)context.DataItem)));
            // The tree reference stays null until the first render with data, which is why every
            // tree call elsewhere uses ?. .
            builder.AddComponentReferenceCapture(74, value => tree = (NorvoFen.Main.UI.Base.ZetaDxTreeView)value);
            builder.CloseComponent();

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Five menu items: each Enabled value comes from a flag set by updateUi, and import starts a
    /// new group.
    /// </summary>
    private void buildContextMenuItems(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxContextMenuItem>(8);
        builder.AddComponentParameter(9, "Enabled", canNewChildCategory);
        builder.AddComponentParameter(10, "Text", "Neu");
        builder.AddComponentParameter(11, "IconCssClass", "");
        builder.AddComponentParameter(12, "Click",
            EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnNewChildCategory));
        builder.AddComponentParameter(13, "Visible", true);
        builder.CloseComponent();

        builder.OpenComponent<DxContextMenuItem>(15);
        builder.AddComponentParameter(16, "Enabled", canRenameCategory);
        builder.AddComponentParameter(17, "Text", "Umbenennen");
        builder.AddComponentParameter(18, "IconCssClass", "");
        builder.AddComponentParameter(19, "Click",
            EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnRenameCategory));
        builder.AddComponentParameter(20, "Visible", true);
        builder.CloseComponent();

        builder.OpenComponent<DxContextMenuItem>(22);
        builder.AddComponentParameter(23, "Enabled", canDeleteCategory);
        builder.AddComponentParameter(24, "Text", "Löschen");
        builder.AddComponentParameter(25, "IconCssClass", "");
        builder.AddComponentParameter(26, "Click",
            EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnDeleteCategory));
        builder.AddComponentParameter(27, "Visible", true);
        builder.CloseComponent();

        builder.OpenComponent<DxContextMenuItem>(29);
        builder.AddComponentParameter(30, "Enabled", canImportIntoCategory);
        builder.AddComponentParameter(31, "Text", "Importieren");
        builder.AddComponentParameter(32, "IconCssClass", "bi bi-download");
        builder.AddComponentParameter(33, "Click",
            EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnImportIntoCategory));
        builder.AddComponentParameter(34, "Visible", true);
        builder.AddComponentParameter(35, "BeginGroup", true);
        builder.CloseComponent();

        builder.OpenComponent<DxContextMenuItem>(37);
        builder.AddComponentParameter(38, "Enabled", canShowUnusedFiles);
        builder.AddComponentParameter(39, "Text", "Nicht verwendete Dateien");
        builder.AddComponentParameter(40, "IconCssClass", "bi bi-search");
        builder.AddComponentParameter(41, "Click",
            EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, OnShowUnusedFiles));
        builder.AddComponentParameter(42, "Visible", true);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the hierarchy from the flat list by linking ParentId to Id. These strings are
    /// property names and must match the view model's properties.
    /// </summary>
    private void buildDataMappings(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxTreeViewDataMapping>(55);
        builder.AddComponentParameter(56, "Text", "Name");
        builder.AddComponentParameter(57, "Key", "Id");
        builder.AddComponentParameter(58, "IconCssClass", "bi bi-folder");
        builder.AddComponentParameter(59, "ParentKey", "ParentId");
        builder.CloseComponent();
    }

    /// <summary>
    /// A right-click on the text and a click on the list icon both open the same context menu for
    /// this node. Default prevention keeps the browser's own menu from showing on right-click.
    /// </summary>
    private void buildNodeText(RenderTreeBuilder builder, WebAssetCategoryCompactViewModel dataItem)
    {
        builder.OpenElement(61, "span");
        builder.AddAttribute(62, "class", "zp-treeview-item-text");
        builder.AddAttribute(63, "oncontextmenu",
            EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
        builder.AddEventPreventDefaultAttribute(64, "oncontextmenu", true);
        builder.AddContent(65, dataItem.Name);
        builder.CloseElement();

        builder.OpenElement(67, "span");
        builder.AddAttribute(68, "class", "zp-treeview-item-menu");
        builder.OpenElement(69, "span");
        builder.AddAttribute(70, "class", "bi bi-list");
        builder.AddAttribute(71, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
        builder.OpenElement(72, "a");
        builder.AddAttribute(73, "href", dataItem.Id);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
