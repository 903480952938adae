/*
 * A page-picker tree built on the main page tree, with drag and drop turned off and dialog-style
 * drawing. It remembers the last selected node path in persistent storage under a key built from
 * the control's Name plus ".SelectedNodePath". On load it restores that path if no page is
 * selected yet, and then saves every later selection back under the same key.
 */
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.Main.LeftPageSection;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.PageSelect;

/// <summary>
/// Tree control for selecting a page from the site tree.
/// </summary>
public class PageSelectTreeControl : MainPageTreeUserControl
{
  private System.ComponentModel.IContainer components;

  #region constructor

  /// <summary>
  /// Constructor.
  /// </summary>
  public PageSelectTreeControl()
  {
    InitializeComponent();

    if (!DesignModeHelper.IsDesignMode)
    {
      TreeListHelper.ConfigureTreeUI(base.TreeView);

      NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree.GroupBoxPageTreeEnabler.SetTreeColors(base.TreeView);

      TreeView.AllowDrop = false;
      TreeView.AllowDragAndDrop = false;

      TreeView.ConfigureWantDrawAsInDialogTreeSimple(true);
    }
  }
  #endregion

  #region OnCreateControl
  /// <inheritdoc />
  protected override void OnCreateControl()
  {
    base.OnCreateControl();

    if (!DesignModeHelper.IsDesignMode)
    {
      // The tree UI and colors are set again once the control is created, repeating what the
      // constructor did.
      TreeListHelper.ConfigureTreeUI(base.TreeView);

      NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree.GroupBoxPageTreeEnabler.SetTreeColors(base.TreeView);
    }
  }
  #endregion

  #region PageSelectTreeControl_Load
  private void PageSelectTreeControl_Load(object sender, EventArgs e)
  {
    if (!DesignModeHelper.IsDesignMode)
    {
      // The stored path is restored only when no page is selected yet (ID 0), so a selection made
      // beforehand is kept.
      if (TreeView.SelectedPageID == 0)
      {
        // The key depends only on Name, so controls with the same Name read and write the same
        // stored path.
        var selectedNodePath = Name + ".SelectedNodePath";
        if (PersistanceHelper.DeserializeValue(selectedNodePath) is string[] oldNodePath)
          this.TreeView.SelectNodePath(oldNodePath);
      }

      // The handler is attached after the restore, so restoring a path does not write it straight
      // back.
      this.TreeView.AfterSelect += PageTreeView_AfterSelect;
    }
  }

  private void PageTreeView_AfterSelect(
    object sender,
    EventArgs e)
  {
    var nodePath = this.TreeView.CurrentSelectedNodePath;
    var selectedNodePath = Name + ".SelectedNodePath";
    PersistanceHelper.SerializeValue(selectedNodePath, nodePath);
  }

  #endregion

  #region Dispose
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null)) { components.Dispose(); }
    base.Dispose(disposing);
  }
  #endregion

  #region InitializeComponent
  private void InitializeComponent()
  {
    SuspendLayout();
    // 
    // PageSelectTreeControl
    // 
    Name = "PageSelectTreeControl";
    Load += PageSelectTreeControl_Load;
    ResumeLayout(false);
  }
  #endregion
}
