using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.Main.LeftPageSection;

namespace NorvoFen.Main.Pages.Reordering;

/// <summary>
/// The page tree of the reorder dialog: the main page tree drawn as in a dialog, in which pages
/// are moved by drag and drop (and by the tree's move up/down keys); each move is stored by the
/// tree itself.
/// </summary>
public class PageReorderTreeControl : MainPageTreeUserControl
{
  public PageReorderTreeControl()
  {
    Name = "PageReorderTreeControl";

    if (!DesignModeHelper.IsDesignMode)
    {
      configureTree();
    }
  }

  protected override void OnCreateControl()
  {
    base.OnCreateControl();

    if (!DesignModeHelper.IsDesignMode)
    {
      configureTree();
    }
  }

  private void configureTree()
  {
    TreeListHelper.ConfigureTreeUI(TreeView);
    NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree.GroupBoxPageTreeEnabler.SetTreeColors(TreeView);

    // Reordering is what this tree is for.
    TreeView.AllowDrop = true;
    TreeView.AllowDragAndDrop = true;

    TreeView.ConfigureWantDrawAsInDialogTreeSimple(true);
  }
}
