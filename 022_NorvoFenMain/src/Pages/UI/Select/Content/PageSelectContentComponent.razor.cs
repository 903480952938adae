/*
 * Renders a scrollable tree of pages from the injected main form context's
 * PagesAndPreview.TreeDataSource and reports each selection to the parent through
 * SelectedPageChanged, carrying the chosen page's Id. Each tree item is treated as a
 * WebPageCompactViewModel: Id and ParentId build the hierarchy, VisualNameForTreeNode gives the
 * text and IconCssClass the icon. The parent dialog passes Model and Results in and calls
 * CheckIsValid and SaveChanges while validating its form.
 */
using System.Collections;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using DevExpress.Blazor;

namespace NorvoFen.Main.Pages.UI.Select.Content;

/// <summary>
/// Eine Seitenauswahl.
/// </summary>
public sealed class PageSelectContentComponent : RalvenorComponentBase
{
	[Parameter]
	public PageSelectComponentModel Model { get; set; } = default!;

	[Parameter]
	public PageSelectComponentResult Results {get;set;} = default!;

	public void CheckIsValid(ValidationMessageStore messageStore)
	{
	}

	public void SaveChanges()
	{
	}

	private ZetaDxTreeView tree = null!;

	[Parameter] public EventCallback<PageSelectPageTreeSelectedPageChangedEventArgs> SelectedPageChanged { get; set; }

	/// <summary>
	/// Turns a tree selection into the page-id event. When the node has no data item, the id sent
	/// is 0, and the parent treats any id of 0 or less as no selection, which keeps its OK button
	/// disabled.
	/// </summary>
	private async Task OnSelectionChanged(TreeViewNodeEventArgs obj)
	{
		// A selection event without node info is dropped, so the parent keeps its previous
		// selection id.
		if (obj.NodeInfo == null)
		{
			return;
		}

		var page = (WebPageCompactViewModel?)obj.NodeInfo?.DataItem;
		await SelectedPageChanged.InvokeAsync(
			new PageSelectPageTreeSelectedPageChangedEventArgs
			{
				SelectedPageId = page?.Id ?? 0
			});
	}

	//
	// Darstellung
	//
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-scrollbar");

		builder.OpenComponent<ZetaDxTreeView>(2);
		// Items come as one flat list. The Key and ParentKey mappings below nest them by Id and
		// ParentId.
		builder.AddComponentParameter(3, "Data", (IEnumerable)Context.PagesAndPreview.TreeDataSource);
		builder.AddComponentParameter(4, "CssClass", "");
		builder.AddComponentParameter(5, "ExpandButtonIconCssClass", "bi bi-chevron-right");
		builder.AddComponentParameter(6, "CollapseButtonIconCssClass", "bi bi-chevron-down");
		// Expanding and collapsing need a double-click, so a single click only selects the node
		// and raises SelectionChanged.
		builder.AddComponentParameter(7, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.NodeDoubleClick);
		builder.AddComponentParameter(8, "AllowSelectNodes", true);
		builder.AddComponentParameter(9, "SelectionChanged",
			EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, async e => await OnSelectionChanged(e)));

		builder.AddAttribute(10, "DataMappings", (RenderFragment)(mappings =>
		{
			mappings.OpenComponent<DxTreeViewDataMapping>(11);
			mappings.AddComponentParameter(12, "Text", "VisualNameForTreeNode");
			mappings.AddComponentParameter(13, "Key", "Id");
			mappings.AddComponentParameter(14, "IconCssClass", "IconCssClass");
			mappings.AddComponentParameter(15, "ParentKey", "ParentId");
			mappings.CloseComponent();
		}));

		builder.AddAttribute(16, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(context => node =>
		{
			// Direct cast: every data item must be a WebPageCompactViewModel, and any other type
			// throws InvalidCastException while rendering.
			var page = (WebPageCompactViewModel)context.DataItem;

			node.OpenElement(17, "span");
			node.AddAttribute(18, "class", "zp-treeview-item-text");
			node.AddContent(19, page.VisualNameForTreeNode);
			node.CloseElement();
		}));

		builder.AddComponentReferenceCapture(20, value => tree = (ZetaDxTreeView)value);
		builder.CloseComponent();

		builder.CloseElement();
	}

	#region Injektionen

	/// <summary>
	/// Gets or sets Context - Injection.
	/// </summary>
	[Inject] private MainFormContext Context { get; set; } = default!;

	#endregion

}
