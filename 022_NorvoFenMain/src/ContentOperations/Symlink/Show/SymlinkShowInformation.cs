/*
 * Gathers what is needed to show a symlinkable element and the original it stands for.
 * ShowContextInfoHelper.ExpandContextInfo sends each of the four levels (container, paragraph,
 * column, article) to its own expand method, and each of these works the same way. Each one loads
 * the element by ID from the given project and copies its enclosing page and higher levels from
 * the element itself. It records the element as the Entity. Then, if the element is a symlink, it
 * points OriginalElementID and OriginalPageID at the target; if not, at the element itself. Unlike
 * the goto variant, the context element is kept and the target is only looked up for its page.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ContentOperations.Symlink.Show;

/// <summary>
/// Page, Container, Paragraph, Column and Article describe the element's own position; deeper
/// levels than the context stay null, and all of them are null when the element is not found.
/// </summary>
public sealed class SymlinkShowInformation
{
	public WebProject Project
	{
		get;
		set;
	}

	public WebPage Page
	{
		get;
		set;
	}

	public WebContainer Container
	{
		get;
		set;
	}

	public WebParagraph Paragraph
	{
		get;
		set;
	}

	public WebParagraphColumn Column
	{
		get;
		set;
	}

	public WebArticle Article
	{
		get;
		set;
	}

	/// <summary>
	/// Set to the same object as the level property that matches Context, typed through the shared
	/// interface so callers need not switch on the level.
	/// </summary>
	public ISymlinkableEntity Entity
	{
		get;
		set;
	}

	public AreaNodeType Context
	{
		get;
		set;
	}

	public int ContextID
	{
		get;
		set;
	}

	/// <summary>
	/// The target's ID for a symlink, otherwise the element's own ID; 0 only when the element
	/// itself was not found.
	/// </summary>
	public int OriginalElementID
	{
		get;
		set;
	}

	public SymlinkElementType OriginalElementType
	{
		get;
		set;
	}

	/// <summary>
	/// Page of the original element: read from the looked-up target for a symlink, or from the
	/// element itself otherwise; 0 when the needed lookup yields nothing.
	/// </summary>
	public int OriginalPageID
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
internal static class ShowContextInfoHelper
{
	/// <summary>
	/// Uses the host's current project and passes it on, so every expand method reads from the same
	/// project; unknown levels throw instead of returning an empty object.
	/// </summary>
	public static SymlinkShowInformation ExpandContextInfo(int symlinkContextID, AreaNodeType symlinkContext)
	{
		WebProject project = MainHost.Instance.Project;
		SymlinkShowInformation symlinkShowInformation = symlinkContext switch
		{
			AreaNodeType.Container => ExpandContainerContext(project, symlinkContextID), 
			AreaNodeType.Paragraph => ExpandParagraphContext(project, symlinkContextID), 
			AreaNodeType.Column => ExpandColumnContext(project, symlinkContextID), 
			AreaNodeType.Article => ExpandArticleContext(project, symlinkContextID), 
			_ => throw new ArgumentOutOfRangeException("symlinkContext", symlinkContext, null), 
		};
		return symlinkShowInformation;
	}

	private static SymlinkShowInformation ExpandContainerContext(WebProject project, int containerID)
	{
		SymlinkShowInformation symlinkShowInformation = new SymlinkShowInformation();
		symlinkShowInformation.Project = project;
		symlinkShowInformation.ContextID = containerID;
		symlinkShowInformation.Context = AreaNodeType.Container;
		symlinkShowInformation.Container = project.ContainerManager.GetContainerByID(containerID);
		// The page is taken from the container itself, so for a symlink it is the page holding the
		// link, not the original.
		symlinkShowInformation.Page = symlinkShowInformation.Container?.Page;
		symlinkShowInformation.ContextID = containerID;
		symlinkShowInformation.OriginalElementType = SymlinkElementType.Container;
		symlinkShowInformation.Entity = symlinkShowInformation.Container;
		// The `== true` test also covers a null container, which falls to the else branch and
		// yields IDs of 0.
		if (symlinkShowInformation.Container?.IsSymlink == true)
		{
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Container.TargetContainerID;
			// For example, container 4 linking to container 11 on page 2 gives OriginalElementID
			// 11 and OriginalPageID 2; if container 11 is missing, OriginalElementID stays 11 but
			// OriginalPageID becomes 0.
			WebContainer containerByID = project.ContainerManager.GetContainerByID(symlinkShowInformation.Container.TargetContainerID);
			symlinkShowInformation.OriginalPageID = containerByID?.PageID ?? 0;
		}
		else
		{
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Container?.ID ?? 0;
			symlinkShowInformation.OriginalPageID = symlinkShowInformation.Container?.PageID ?? 0;
		}
		return symlinkShowInformation;
	}

	private static SymlinkShowInformation ExpandParagraphContext(WebProject project, int paragraphID)
	{
		SymlinkShowInformation symlinkShowInformation = new SymlinkShowInformation();
		symlinkShowInformation.Project = project;
		symlinkShowInformation.ContextID = paragraphID;
		symlinkShowInformation.Context = AreaNodeType.Paragraph;
		// Container and Page come from the paragraph itself, so a symlinked paragraph reports
		// where the link sits.
		symlinkShowInformation.Paragraph = project.ParagraphManager.GetParagraphByID(paragraphID);
		symlinkShowInformation.Container = symlinkShowInformation.Paragraph?.Container;
		symlinkShowInformation.Page = symlinkShowInformation.Paragraph?.Page;
		symlinkShowInformation.ContextID = paragraphID;
		symlinkShowInformation.OriginalElementType = SymlinkElementType.Paragraph;
		symlinkShowInformation.Entity = symlinkShowInformation.Paragraph;
		if (symlinkShowInformation.Paragraph?.IsSymlink == true)
		{
			// The target is looked up only to read its PageID; the target paragraph object is not
			// kept.
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Paragraph.TargetParagraphID;
			WebParagraph paragraphByID = project.ParagraphManager.GetParagraphByID(symlinkShowInformation.Paragraph.TargetParagraphID);
			symlinkShowInformation.OriginalPageID = paragraphByID?.PageID ?? 0;
		}
		else
		{
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Paragraph?.ID ?? 0;
			symlinkShowInformation.OriginalPageID = symlinkShowInformation.Paragraph?.PageID ?? 0;
		}
		return symlinkShowInformation;
	}

	private static SymlinkShowInformation ExpandColumnContext(WebProject project, int columnID)
	{
		SymlinkShowInformation symlinkShowInformation = new SymlinkShowInformation();
		symlinkShowInformation.Project = project;
		symlinkShowInformation.ContextID = columnID;
		symlinkShowInformation.Context = AreaNodeType.Column;
		// Paragraph, Container and Page are read from the column before the symlink check, so they
		// describe the link's place.
		symlinkShowInformation.Column = project.ParagraphColumnManager.GetParagraphColumnByID(columnID);
		symlinkShowInformation.Paragraph = symlinkShowInformation.Column?.Paragraph;
		symlinkShowInformation.Container = symlinkShowInformation.Column?.Container;
		symlinkShowInformation.Page = symlinkShowInformation.Column?.Page;
		symlinkShowInformation.ContextID = columnID;
		symlinkShowInformation.OriginalElementType = SymlinkElementType.Column;
		symlinkShowInformation.Entity = symlinkShowInformation.Column;
		if (symlinkShowInformation.Column?.IsSymlink == true)
		{
			// Same split as the other levels: TargetParagraphColumnID when symlinked, else the
			// column's own ID and page.
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Column.TargetParagraphColumnID;
			WebParagraphColumn paragraphColumnByID = project.ParagraphColumnManager.GetParagraphColumnByID(symlinkShowInformation.Column.TargetParagraphColumnID);
			symlinkShowInformation.OriginalPageID = paragraphColumnByID?.PageID ?? 0;
		}
		else
		{
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Column?.ID ?? 0;
			symlinkShowInformation.OriginalPageID = symlinkShowInformation.Column?.PageID ?? 0;
		}
		return symlinkShowInformation;
	}

	private static SymlinkShowInformation ExpandArticleContext(WebProject project, int articleID)
	{
		SymlinkShowInformation symlinkShowInformation = new SymlinkShowInformation();
		symlinkShowInformation.Project = project;
		symlinkShowInformation.ContextID = articleID;
		symlinkShowInformation.Context = AreaNodeType.Article;
		// At article level all four higher levels are filled from the article's own properties.
		symlinkShowInformation.Article = project.ArticleManager.GetArticleByID(articleID);
		symlinkShowInformation.Column = symlinkShowInformation.Article?.ParagraphColumn;
		symlinkShowInformation.Paragraph = symlinkShowInformation.Article?.Paragraph;
		symlinkShowInformation.Container = symlinkShowInformation.Article?.Container;
		symlinkShowInformation.Page = symlinkShowInformation.Article?.Page;
		symlinkShowInformation.ContextID = articleID;
		symlinkShowInformation.OriginalElementType = SymlinkElementType.Article;
		symlinkShowInformation.Entity = symlinkShowInformation.Article;
		if (symlinkShowInformation.Article?.IsSymlink == true)
		{
			// OriginalElementID is set from the stored target ID before the lookup, so it does not
			// depend on the target article still existing.
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Article.TargetArticleID;
			WebArticle articleByID = project.ArticleManager.GetArticleByID(symlinkShowInformation.Article.TargetArticleID);
			symlinkShowInformation.OriginalPageID = articleByID?.PageID ?? 0;
		}
		else
		{
			symlinkShowInformation.OriginalElementID = symlinkShowInformation.Article?.ID ?? 0;
			symlinkShowInformation.OriginalPageID = symlinkShowInformation.Article?.PageID ?? 0;
		}
		return symlinkShowInformation;
	}
}
