/*
 * Works out where a symlinked page element points. ExpandContextInfo takes the ID and level of a
 * symlink element (container, paragraph, column or article) from the host's current project. It
 * looks that element up, reads its target ID and looks up the target element. It then fills in the
 * target's enclosing column, paragraph and container as far as the level allows. GetPageID then
 * reads the page of the deepest target the context names, so it only gives a useful answer on an
 * object filled by ExpandContextInfo or set up the same way.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ContentOperations.Symlink.Goto;

/// <summary>
/// Carries the symlink's own ID and level together with the resolved target and its ancestors; any
/// target property can stay null when a lookup finds nothing.
/// </summary>
internal sealed class SymlinkGotoInformation
{
	public WebContainer TargetContainer
	{
		get;
		set;
	}

	public WebParagraph TargetParagraph
	{
		get;
		set;
	}

	public WebParagraphColumn TargetColumn
	{
		get;
		set;
	}

	public WebArticle TargetArticle
	{
		get;
		set;
	}

	public AreaNodeType SymlinkContext
	{
		get;
		set;
	}

	public int SymlinkContextID
	{
		get;
		set;
	}

	/// <summary>
	/// Comes from the symlink element's stored target ID, not from the looked-up target, so it is
	/// set even when the target itself could not be found; it is 0 only when the symlink element is
	/// missing.
	/// </summary>
	public int TargetContextID
	{
		get;
		set;
	}

	public StringStringDictionary RawParameters
	{
		get;
		set;
	}
}
internal static class SymlinkGotoInformationExtensions
{
	/// <summary>
	/// Picks the target object that matches SymlinkContext and returns its PageID. For example, a
	/// Column context with a null TargetColumn gives 0 even if TargetContainer is set, and any
	/// other context value also gives 0.
	/// </summary>
	public static int GetPageID(this SymlinkGotoInformation information)
	{
		return information.SymlinkContext switch
		{
			AreaNodeType.Container => information.TargetContainer?.PageID ?? 0, 
			AreaNodeType.Paragraph => information.TargetParagraph?.PageID ?? 0, 
			AreaNodeType.Column => information.TargetColumn?.PageID ?? 0, 
			AreaNodeType.Article => information.TargetArticle?.PageID ?? 0, 
			_ => 0, 
		};
	}
}
internal static class GotoContextInfoHelper
{
	/// <summary>
	/// Makes two lookups per level: the first loads the symlink element by symlinkContextID, and
	/// the second loads the element its target ID names. A missing symlink element leaves every
	/// target null and TargetContextID 0.
	/// </summary>
	public static SymlinkGotoInformation ExpandContextInfo(int symlinkContextID, AreaNodeType symlinkContext)
	{
		WebProject project = MainHost.Instance.Project;
		SymlinkGotoInformation result = new SymlinkGotoInformation
		{
			SymlinkContextID = symlinkContextID,
			SymlinkContext = symlinkContext
		};
		switch (symlinkContext)
		{
		case AreaNodeType.Container:
		{
			WebContainer containerByID = project.ContainerManager.GetContainerByID(symlinkContextID);
			// For example, container 5 with TargetContainerID 9 gives TargetContainer = container
			// 9 and TargetContextID = 9.
			result.TargetContainer = ((containerByID == null) ? null : project.ContainerManager.GetContainerByID(containerByID.TargetContainerID));
			result.TargetContextID = containerByID?.TargetContainerID ?? 0;
			break;
		}
		case AreaNodeType.Paragraph:
		{
			WebParagraph paragraphByID = project.ParagraphManager.GetParagraphByID(symlinkContextID);
			result.TargetParagraph = ((paragraphByID == null) ? null : project.ParagraphManager.GetParagraphByID(paragraphByID.TargetParagraphID));
			result.TargetContainer = result.TargetParagraph?.Container;
			result.TargetContextID = paragraphByID?.TargetParagraphID ?? 0;
			break;
		}
		case AreaNodeType.Column:
		{
			WebParagraphColumn paragraphColumnByID = project.ParagraphColumnManager.GetParagraphColumnByID(symlinkContextID);
			result.TargetColumn = ((paragraphColumnByID == null) ? null : project.ParagraphColumnManager.GetParagraphColumnByID(paragraphColumnByID.TargetParagraphColumnID));
			// The ancestors come from the resolved target, not from the symlink element, so they
			// describe where the original lives.
			result.TargetParagraph = result.TargetColumn?.Paragraph;
			result.TargetContainer = result.TargetColumn?.Container;
			result.TargetContextID = paragraphColumnByID?.TargetParagraphColumnID ?? 0;
			break;
		}
		case AreaNodeType.Article:
		{
			WebArticle articleByID = project.ArticleManager.GetArticleByID(symlinkContextID);
			result.TargetArticle = ((articleByID == null) ? null : project.ArticleManager.GetArticleByID(articleByID.TargetArticleID));
			result.TargetColumn = result.TargetArticle?.ParagraphColumn;
			result.TargetParagraph = result.TargetArticle?.Paragraph;
			result.TargetContainer = result.TargetArticle?.Container;
			result.TargetContextID = articleByID?.TargetArticleID ?? 0;
			break;
		}
		default:
			// Levels other than these four are rejected, so callers must pass one of the four
			// symlinkable levels.
			throw new ArgumentOutOfRangeException("symlinkContext", symlinkContext, null);
		}
		return result;
	}
}
