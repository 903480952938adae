/*
 * Edits page-wide elements from the preview: search field, breadcrumbs, extra menu and freeware
 * link. Each method runs the matching PageEditVariousController dialog. On a true result it marks
 * every page dirty, rebuilds the current page and refreshes the owner UI. Separately, when the
 * dialog reports that its add button was used, it opens the matching settings editor from
 * LayoutEditingQuickHelper.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.ContentOperations.Page.EditVarious;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Page;

internal sealed class PreviewPageEditVariousController
{
  private readonly IUpdateUI _owner;

  public PreviewPageEditVariousController(IUpdateUI owner)
  {
    _owner = owner;
  }

  /// <summary>
  /// Evaluated on every access, so each call uses the page selected in the page tree at that
  /// moment; the result is typed nullable.
  /// </summary>
  private static WebPage? currentPage => ((MainForm)(System.Windows.Forms.Form)MainHost.Instance.ApplicationContext.MainForm).PageTreeControl.TreeView.SelectedPage;

  /// <summary>
  /// Bearbeitet die Einstellungen für das Suchfeld auf der aktuellen Seite.
  /// </summary>
  public void EditSearchField()
  {
    if (new PageEditVariousController(_owner).EditSearchField(currentPage, out var addButtonWasUsed))
    {
      // All pages are flagged, not just the current one, using the combined Normal, OnlyNextBuild
      // and OnlyDirtyFlag modes; only the current page is rebuilt right away by the next command.
      MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Suchfeld wurde geändert.",
        PageSetDirtyMode.Normal | PageSetDirtyMode.OnlyNextBuild | PageSetDirtyMode.OnlyDirtyFlag);

      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);

      _owner.PerformUpdateUI(null);
    }

    // Checked even when the edit returned false, so the settings editor can still open after a
    // dialog that saved no change.
    if (addButtonWasUsed)
    {
      LayoutEditingQuickHelper.EditSearchSettings();
    }
  }

  /// <summary>
  /// Bearbeitet die Einstellungen für Breadcrumbs  auf der aktuellen Seite.
  /// </summary>
  public void EditBreadCrumb()
  {
    if (new PageEditVariousController(_owner).EditBreadCrumb(currentPage, out var addButtonWasUsed))
    {
      MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Breadcrumbs wurden geändert.",
        PageSetDirtyMode.Normal | PageSetDirtyMode.OnlyNextBuild | PageSetDirtyMode.OnlyDirtyFlag);

      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);

      _owner.PerformUpdateUI(null);
    }

    if (addButtonWasUsed)
    {
      LayoutEditingQuickHelper.EditBreadCrumbSettings();
    }
  }

  /// <summary>
  /// Bearbeitet die Einstellungen für das Extra-Menü.
  /// </summary>
  public void EditExtraMenu()
  {
    // The extra menu edit takes no page, unlike the other three methods.
    if (new PageEditVariousController(_owner).EditExtraMenu(out var addButtonWasUsed))
    {
      MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Extra-Menü wurde geändert.",
        PageSetDirtyMode.Normal | PageSetDirtyMode.OnlyNextBuild | PageSetDirtyMode.OnlyDirtyFlag);

      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);

      _owner.PerformUpdateUI(null);
    }

    if (addButtonWasUsed)
    {
      LayoutEditingQuickHelper.EditExtraMenuSettings();
    }
  }

  /// <summary>
  /// Bearbeitet die Einstellungen für den Freeware-Link auf der aktuellen Seite.
  /// </summary>
  public void EditFreewareLink()
  {
    // Same sequence as the search field: mark all pages dirty, rebuild the current page, refresh
    // the UI, then open the settings editor if the add button was used.
    if (new PageEditVariousController(_owner).EditFreewareLink(currentPage, out var addButtonWasUsed))
    {
      MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Freeware-Link wurde geändert.",
        PageSetDirtyMode.Normal | PageSetDirtyMode.OnlyNextBuild | PageSetDirtyMode.OnlyDirtyFlag);

      UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);

      _owner.PerformUpdateUI(null);
    }

    if (addButtonWasUsed)
    {
      LayoutEditingQuickHelper.EditFreewareSettings();
    }
  }

}
