/*
 * Shows the file asset categories as a selectable tree, each node with a context menu. The first
 * parameter set fills Model.TreeDataSource from the project's File-type categories, and a loading
 * placeholder renders until that list exists. Both the tree reference capture and the fill queue
 * an idle-time selection of the first root node. Selecting a node stores it in _selectedNode and
 * reports the category id through SelectedCategoryChanged. Right-clicking a node or clicking its
 * menu icon selects that node, recomputes the can* flags that enable the menu items, and then
 * shows the menu.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Files.Main.Models;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Files.Main.Content;

public sealed class FileAssetCategoriesComponent : RalvenorComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; }


	#region designer

	private ZetaDxTreeView _tree;

	/// <summary>
	/// The reference capture assigns this on render. Each non-null assignment queues first-node
	/// selection, so a selection attempt happens once the tree actually exists, not only after
	/// doFill.
	/// </summary>
	private ZetaDxTreeView tree
	{
		get => _tree;
		set
		{
			_tree = value;

			if (value != null)
			{
				checkSelectFirstNode();
			}
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Until the data source exists, neither the context menu nor the tree is rendered, so both
		// component references stay unset.
		if (Model?.TreeDataSource is null)
		{
			builder.OpenComponent<Loading>(0);
			builder.AddComponentParameter(1, "AlternativeText", "Kategorien laden…");
			builder.AddComponentParameter(2, "CssClass", "p-3");
			builder.CloseComponent();
			return;
		}

		builder.OpenComponent<DxContextMenu>(3);
		builder.AddAttribute(4, "Items", (RenderFragment)(itemsBuilder =>
		{
			// Sequence starts are spaced by at least 7 because addContextMenuItem uses sequence
			// through sequence + 6. For example, 5 occupies 5 to 11 and the next item starts at
			// 12. Enabled reads the can* flags at render time, so updateUi must run before the
			// re-render.
			addContextMenuItem(itemsBuilder, 5, canNewChildCategory, "Neu", "", OnNewChildCategory);
			addContextMenuItem(itemsBuilder, 12, canRenameCategory, "Umbenennen", "", OnRenameCategory);
			addContextMenuItem(itemsBuilder, 19, canDeleteCategory, "Löschen", "", OnDeleteCategory);
			addContextMenuItem(itemsBuilder, 26, canImportIntoCategory, "Importieren", "bi bi-download", OnImportIntoCategory, true);
			addContextMenuItem(itemsBuilder, 34, canShowUnusedFiles, "Nicht verwendete Dateien", "bi bi-search", OnShowUnusedFiles);
		}));
		// OnContextMenu needs this reference to call ShowAsync at the mouse position.
		builder.AddComponentReferenceCapture(40, value => contextMenuCategory = (DxContextMenu)value);
		builder.CloseComponent();

		builder.OpenComponent<ZetaDxTreeView>(41);
		builder.AddComponentParameter(42, "Data", (IEnumerable)Model.TreeDataSource);
		builder.AddComponentParameter(43, "CssClass", "");
		builder.AddComponentParameter(44, "ExpandButtonIconCssClass", "bi bi-chevron-right");
		builder.AddComponentParameter(45, "CollapseButtonIconCssClass", "bi bi-chevron-down");
		builder.AddComponentParameter(46, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.ButtonClick);
		builder.AddComponentParameter(47, "AllowSelectNodes", true);
		builder.AddComponentParameter(48, "SelectionChanged", EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, SelectionChanged));
		// The flat category list becomes a hierarchy by matching each item's ParentId to another
		// item's Id.
		builder.AddAttribute(49, "DataMappings", (RenderFragment)(mappingBuilder =>
		{
			mappingBuilder.OpenComponent<DxTreeViewDataMapping>(50);
			mappingBuilder.AddComponentParameter(51, "Text", "Name");
			mappingBuilder.AddComponentParameter(52, "Key", "Id");
			mappingBuilder.AddComponentParameter(53, "IconCssClass", "bi bi-folder");
			mappingBuilder.AddComponentParameter(54, "ParentKey", "ParentId");
			mappingBuilder.CloseComponent();
		}));
		builder.AddAttribute(55, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(nodeInfo => nodeBuilder =>
		{
			// The cast requires every item in TreeDataSource to be a
			// WebAssetCategoryCompactViewModel, otherwise rendering throws.
			var dataItem = (WebAssetCategoryCompactViewModel)nodeInfo.DataItem;

			nodeBuilder.OpenElement(56, "span");
			nodeBuilder.AddAttribute(57, "class", "zp-treeview-item-text");
			nodeBuilder.AddAttribute(58, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
			// Prevents the browser's own context menu so only the custom menu appears on
			// right-click.
			nodeBuilder.AddEventPreventDefaultAttribute(59, "oncontextmenu", true);
			nodeBuilder.AddContent(60, dataItem.Name);
			nodeBuilder.CloseElement();

			nodeBuilder.OpenElement(62, "span");
			nodeBuilder.AddAttribute(63, "class", "zp-treeview-item-menu");
			nodeBuilder.OpenElement(64, "span");
			nodeBuilder.AddAttribute(65, "class", "bi bi-list");
			// The menu icon opens the same menu on a left click, at that click position.
			nodeBuilder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnContextMenu(e, dataItem)));
			nodeBuilder.OpenElement(67, "a");
			nodeBuilder.AddAttribute(68, "href", dataItem.Id);
			nodeBuilder.CloseElement();
			nodeBuilder.CloseElement();
			nodeBuilder.CloseElement();
		}));
		builder.AddComponentReferenceCapture(69, value => tree = (ZetaDxTreeView)value);
		builder.CloseComponent();
	}

	/// <summary>
	/// Occupies up to seven sequence numbers, from sequence to sequence + 6, so callers must leave
	/// that gap between items.
	/// </summary>
	private void addContextMenuItem(
		RenderTreeBuilder builder,
		int sequence,
		bool enabled,
		string text,
		string iconCssClass,
		Action<ContextMenuItemClickEventArgs> click,
		bool beginGroup = false)
	{
		builder.OpenComponent<DxContextMenuItem>(sequence);
		builder.AddComponentParameter(sequence + 1, "Enabled", enabled);
		builder.AddComponentParameter(sequence + 2, "Text", text);
		builder.AddComponentParameter(sequence + 3, "IconCssClass", iconCssClass);
		builder.AddComponentParameter(sequence + 4, "Click", EventCallback.Factory.Create(this, click));
		builder.AddComponentParameter(sequence + 5, "Visible", true);

		if (beginGroup)
		{
			builder.AddComponentParameter(sequence + 6, "BeginGroup", true);
		}

		builder.CloseComponent();
	}

	#endregion


	#region prop

	[Parameter]
	public AssetManagementFilesComponentModel Model { get; set; }

	#endregion


	#region events

	[Parameter]
	public EventCallback<FileAssetCategoriesCategoryChangedEventArgs> SelectedCategoryChanged { get; set; }

	[Parameter]
	public EventCallback<FileAssetCategoriesReloadCategoryEventArgs> ReloadCategory { get; set; }

	#endregion


	#region ResultModel.Ergebnis

	private DevExpress.Blazor.ITreeViewNodeInfo _selectedNode;

	/// <summary>
	/// neuen - untergeordneten - Bereich hinzufügen
	/// </summary>
	private bool canNewChildCategory = false;

	/// <summary>
	/// Bereich umbenennen
	/// </summary>
	private bool canRenameCategory = false;

	/// <summary>
	/// Dise Position löschen
	/// </summary>
	private bool canDeleteCategory = false;

	/// <summary>
	/// Datei importieren
	/// </summary>
	private bool canImportIntoCategory = false;

	/// <summary>
	/// Nicht verwendete Dateien suchen
	/// </summary>
	private bool canShowUnusedFiles = false;

	/// <summary>
	/// Rename and delete are enabled only for nodes with ParentId &gt; 0. A root with ParentId 0
	/// therefore allows only New and Import, while Show Unused stays enabled even with no
	/// selection.
	/// </summary>
	private void updateUi()
	{
		var selectedExist = _selectedNode != null;
		var model = _selectedNode?.DataItem as WebAssetCategoryCompactViewModel;

		canNewChildCategory = selectedExist;
		canRenameCategory = selectedExist && model is not null && model.ParentId > 0;
		canDeleteCategory = selectedExist && model is not null && model.ParentId > 0;
		canImportIntoCategory = selectedExist;

		//immer...
		canShowUnusedFiles = true;
	}

	#endregion


	#region Logic

	/// <summary>
	/// Runs on every parameter set: it loads data only on the first pass, but recomputes the menu
	/// flags every time.
	/// </summary>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFill();
		updateUi();
	}

	/// <summary>
	/// Loads all asset categories from the project, keeps the File type, converts and sorts them,
	/// then queues first-node selection. If Model is null it returns early, so the loading
	/// placeholder keeps showing.
	/// </summary>
	private void doFill()
	{
		if (Model == null)
		{
			return;
		}

		var project = MainHost.Instance.Project;
		var categories = project.AssetManager.GetAllAssetCategories()
											 .Where(c => c.Type == RuntimeBusinessLogic.Webbing.Assets.AssetType.File)
											 .ToList();
		var categoriesTransformed = categories.Transform();
		categoriesTransformed.SortIntelli();

		Model.TreeDataSource = categoriesTransformed;

		checkSelectFirstNode();
	}

	/// <summary>
	/// Fills only while TreeDataSource is null, so later parameter sets keep the existing list. A
	/// reload requires clearing TreeDataSource first.
	/// </summary>
	private void checkFill()
	{
		if (Model?.TreeDataSource is null)
		{
			doFill();
		}
	}

	#endregion


	#region event handlers

	/// <summary>
	/// A null NodeInfo is ignored, leaving the previous selection in place. CategoryId is 0 when
	/// the DataItem is not a category model. The menu flags are not refreshed here, only on
	/// parameter set or when the menu opens.
	/// </summary>
	private async Task SelectionChanged(TreeViewNodeEventArgs obj)
	{
		if (obj.NodeInfo is null)
		{
			return;
		}

		_selectedNode = obj.NodeInfo;

		var model = obj.NodeInfo?.DataItem as WebAssetCategoryCompactViewModel;

		await SelectedCategoryChanged.InvokeAsync(new FileAssetCategoriesCategoryChangedEventArgs { CategoryId = model?.Id ?? 0, });
	}

	private void OnNewChildCategory(ContextMenuItemClickEventArgs obj)
	{
	}

	private void OnRenameCategory(ContextMenuItemClickEventArgs obj)
	{
	}

	private void OnDeleteCategory(ContextMenuItemClickEventArgs obj)
	{
	}

	private void OnImportIntoCategory(ContextMenuItemClickEventArgs obj)
	{
	}

	private void OnShowUnusedFiles(ContextMenuItemClickEventArgs obj)
	{
	}

	private DxContextMenu contextMenuCategory;
	private async Task OnContextMenu(MouseEventArgs e, WebAssetCategoryCompactViewModel model)
	{
		// Selects by reference equality of DataItem, then reads the selection back. If the tree is
		// null or nothing is selected, the previously stored node is kept.
		tree?.SelectNode(n => n.DataItem == model);
		_selectedNode = tree?.GetSelectedNodeInfo() ?? _selectedNode;
		updateUi();

		if (contextMenuCategory is not null)
		{
			await contextMenuCategory.ShowAsync(e);
		}
	}

	#endregion


	#region Logic

	/// <summary>
	/// Defers the selection to the host's idle queue instead of running it now. It can be queued
	/// twice, by the tree setter and by doFill. The second run exits early because a node is then
	/// already selected.
	/// </summary>
	private void checkSelectFirstNode()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Knoten im Dateien-Kategorien-Baum selektieren", selectFirstNode);
	}

	/// <summary>
	/// ja wirklich: Idle!
	/// </summary>
	private void selectFirstNode()
	{
		if (tree is null || Model?.TreeDataSource is null || Model.TreeDataSource.Count == 0)
		{
			return;
		}

		// An existing selection, whether from the user or an earlier queued run, is never
		// overridden.
		var selected = tree.GetSelectedNodeInfo() is { DataItem: not null };
		if (selected)
		{
			return;
		}

		// The first item with ParentId <= 0 counts as the root. It is selected first, and then its
		// ancestors are expanded so it is visible.
		var dsNode = Model?.TreeDataSource?.FirstOrDefault(n => n.ParentId <= 0);
		tree?.SelectNode(n => ((WebAssetCategoryCompactViewModel) n.DataItem).Id == dsNode?.Id);
		tree?.ExpandToNode(n => ((WebAssetCategoryCompactViewModel) n.DataItem).Id == dsNode?.Id);
	}

	#endregion
}
