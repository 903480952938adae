/*
 * Holds what is selected in the page tree: a mode, the tree node, and an ID that the constructor
 * routes into PageID or a private project-folder ID according to the mode. The folder is looked up
 * by that ID through the host project's page manager on first access and then cached, while the
 * page is looked up on every access.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.LeftPageSection;

public sealed class ExtendedPageTreeSelectionInformation
{
	/// <summary>
	/// Both IDs stay 0 here, so ProjectFolder throws even in ProjectFolder mode.
	/// </summary>
	public ExtendedPageTreeSelectionInformation(
		TreeSelectionMode mode,
		TreeListNode node)
	{
		SelectionMode = mode;
		Node = node;
	}

	public ExtendedPageTreeSelectionInformation(
		TreeSelectionMode mode,
		int id,
		TreeListNode node)
	{
		SelectionMode = mode;
		Node = node;

		switch (mode)
		{
			case TreeSelectionMode.Page:
				PageID = id;
				break;

			case TreeSelectionMode.ProjectFolder:
				_projectFolderID = id;
				break;

			case TreeSelectionMode.None:
				break;

			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	private readonly int _projectFolderID;

	public TreeSelectionMode SelectionMode { get; }

	private TreeListNode? Node { get; }

	/// <summary>
	/// Counts the node together with its siblings: the parent's children, or the tree's root nodes
	/// when there is no parent.
	/// </summary>
	public int NodeSiblingCount
	{
		get
		{
			if (Node is null)
			{
				return 0;
			}

			if (Node.ParentNode is null)
			{
				return Node.TreeList?.Nodes.Count ?? 0;
			}

			return Node.ParentNode.Nodes.Count;
		}
	}

	private WebProjectFolder? _projectFolder;

	public WebProjectFolder ProjectFolder
	{
		get
		{
			if (SelectionMode != TreeSelectionMode.ProjectFolder)
			{
				throw new ZpMainException(
					$"The selection mode must be set to 'ProjectFolder' when getting the page tree project folder but currently is „{SelectionMode}“.");
			}

			// On the first access the folder is fetched and cached; later accesses only check that
			// the cached ID still matches.
			if (_projectFolder is null)
			{
				if (_projectFolderID == 0)
				{
					throw new ZpMainException("The projectFolderID must be non-zero when the projectFolder is NULL.");
				}

				_projectFolder = MainHost.Instance.Project.PageManager.GetProjectFolderByID(_projectFolderID);
			}
			else if (_projectFolderID != _projectFolder.ID)
			{
				throw new ZpMainException(
					$"The projectFolderID ({_projectFolderID}) must be the same as the projectFolder.ID ({_projectFolder.ID}) when both are specified.");
			}

			return _projectFolder;
		}
	}

	/// <summary>
	/// PageID is 0 unless the instance was built in Page mode.
	/// </summary>
	public WebPage Page => MainHost.Instance.Project.PageManager.GetPageByID(PageID);

	public int PageID { get; }
}
