/*
 * Wraps one page-tree selection (a view-model row plus its tree node) and derives what the left
 * page section needs from it: the selection kind, how many nodes sit beside the selected one, and
 * the matching project folder or page, looked up through the running project's page manager. The
 * node and tree are read on every count query, while the folder is cached after its first lookup.
 */
namespace NorvoFen.Main.MainMaui.Components.Pages
{
  using System.Linq;
  using DevExpress.Blazor;
  using NorvoFen.Main.App;
  using NorvoFen.Main.MainMaui.ViewModels;
  using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

  #region Public Types

  public sealed class MauiPageTreeSelectionInformation
  {
    #region Fields

    private readonly PageTree _pagePageTree;

    private readonly WebPageCompactViewModel _page;

    private readonly ITreeViewNodeInfo _node;

    private WebProjectFolder _projectFolder;

    #endregion

    #region Constructors

    public MauiPageTreeSelectionInformation(
      WebPageCompactViewModel page,
      ITreeViewNodeInfo node,
      PageTree pageTreeView)
    {
      // A null row means nothing is selected; otherwise the row's own flag picks folder or page,
      // so SelectionMode is fixed at construction.
      if (page == null)
      {
        this.SelectionMode = NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.None;
      }
      else
      {
        this.SelectionMode = page.IsProjectFolder ?
          NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.ProjectFolder :
          NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.Page;
      }

      _page = page;
      _node = node;

      _pagePageTree = pageTreeView;
    }

    #endregion

    #region Properties

    public NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode SelectionMode { get; }

    /// <summary>
    /// The count includes the selected node itself: a node whose parent has three children gives 3,
    /// a top-level node gives the tree's root count, and no node or no tree gives 0.
    /// </summary>
    public int NodeSiblingCount
    {
      get
      {
        if (_node == null)
        {
          return 0;
        }

        if (_node.Parent == null)
        {
          return _pagePageTree?.RootNodeCount() ?? 0;
        }

        var siblingsCount = _node.Parent.Children?.Count() ?? 0;
        return siblingsCount;
      }
    }

    public WebProjectFolder ProjectFolder
    {
      get
      {
        if (this.SelectionMode != NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.ProjectFolder)
        {
          return null;
        }

        // Only a real lookup is cached; an Id of 0 returns null without querying or caching.
        if (_projectFolder == null)
        {
          if (_page?.Id == 0)
          {
            return null;
          }

          _projectFolder = AppHost.MainHost.Instance.Project.PageManager.GetProjectFolderByID(_page?.Id ?? 0);
        }
        else
        {
          if (_page?.Id != _projectFolder.ID)
          {
            throw new ZpMainException($"The projectFolderID ({_page?.Id}) must be the same as the projectFolder.ID ({_projectFolder.ID}) when both are specified.");
          }
        }

        return _projectFolder;
      }
    }

    public WebPage Page
    {
      get
      {
        // Nothing is cached here, so each read repeats the lookup; a null row queries with Id 0.
        var projectFolder = AppHost.MainHost.Instance.Project.PageManager.GetPageByID(_page?.Id ?? 0);
        return projectFolder;
      }
    }

    #endregion
  }

  #endregion
}
