/*
 * Event argument types that a page tree hands to its subscribers. One carries the current
 * selection information. Two carry a compact page view model plus its tree node info, for "new
 * child page" and "properties" clicks. One carries a page id, an element id and an area node type,
 * used to select content during inline editing. Each type is sealed and keeps values set once in
 * its constructor behind get-only properties.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.FrameworkWindows;
using NorvoFen.Main.MainMaui.MainWindow.FrameworkWindows.Base;
using NorvoFen.Main.MainMaui.ViewModels;
using NorvoFen.Main.RuntimeData;
using NorvoFen.Main.MainMaui.Services;
using NorvoFen.Main.MainMaui.Utils;
using NorvoFen.Main.MainMaui.Components.Pages.AdvSearchModal;
using NorvoFen.Main.MainMaui.Components.Pages.AbbreviationModal;
using NorvoFen.Main.MainMaui.Components.Pages.SeoCheck;

namespace NorvoFen.Main.MainMaui.Components.Pages;

public sealed class PageTreeSelectedPageChangedEventArgs : EventArgs
{
	public PageTreeSelectedPageChangedEventArgs(MauiPageTreeSelectionInformation selectionInfo)
	{
		SelectionInfo = selectionInfo;
	}
		
	/// <summary>
	/// The null! initializer only silences nullable warnings; the constructor body always
	/// overwrites it, so the property holds exactly what the caller passed, including null.
	/// </summary>
	public MauiPageTreeSelectionInformation SelectionInfo { get; } = null!;
}

public sealed class PageTreeNewChildPageClickedEventArgs : EventArgs
{
	public PageTreeNewChildPageClickedEventArgs(WebPageCompactViewModel page, ITreeViewNodeInfo nodeInfo)
	{
		Page = page;
		NodeInfo = nodeInfo; // darf evtl. auch null sein...
	}
		
	public WebPageCompactViewModel Page { get; } = null!;
		
	/// <summary>
	/// The constructor stores the argument unchanged, so handlers should test this for null before
	/// dereferencing it.
	/// </summary>
	public ITreeViewNodeInfo NodeInfo { get; } = null!;
}

public sealed class PageTreePropertiesClickedEventArgs : EventArgs
{
	public PageTreePropertiesClickedEventArgs(WebPageCompactViewModel page, ITreeViewNodeInfo nodeInfo)
	{
		Page = page;
		NodeInfo = nodeInfo; // darf evtl. auch null sein...
	}
		
	public WebPageCompactViewModel Page { get; } = null!;
		
	public ITreeViewNodeInfo NodeInfo { get; } = null!;
}

/// <summary>
/// The element is identified by all three values together; none of them is validated, so a zero or
/// negative id is passed on as given.
/// </summary>
public sealed class PageTreeNeedSelectContentInInlineEditingEventArgs : EventArgs
{
	public PageTreeNeedSelectContentInInlineEditingEventArgs(
		int pageId,
		int elementId,
		PageContent.ColumnView.Implementation.AreaNodeType elementType)
	{
		PageId = pageId;
		ElementId = elementId;
		ElementType = elementType;
	}
	
	public int PageId { get; }
	
	public int ElementId { get; }
	
	public PageContent.ColumnView.Implementation.AreaNodeType ElementType { get; }
}
