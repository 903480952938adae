using System.Diagnostics.CodeAnalysis;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.MainMaui.ContentOperations.Page.EditVarious;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.ViewModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Page;

/// <summary>
/// Preview page edit various controller.
/// </summary>
internal sealed class PreviewPageEditVariousController
{
    #region Fields

    private readonly MainIndex owner;

    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewPageEditVariousController([NotNull] MainIndex owner)
    {
        this.owner = owner;
    }

    #endregion


    #region Properties

    /// <summary>
    /// The selection is read from the owner on every access, so each edit acts on whatever page is
    /// selected at that moment rather than one fixed when the controller was built.
    /// </summary>
    private WebPageCompactViewModel? currentPageModel => owner.GetCurrentSelectedPage();

    /// <summary>
    /// Yields null when nothing is selected or the ID no longer maps to a page; the edit
    /// controllers receive that null unchanged.
    /// </summary>
    private WebPage? currentPage => this.currentPageModel is { } pageModel ? MainHost.Instance.Project.PageManager.GetPageByID(pageModel.Id) : null;

    #endregion


    #region Other

    /// <summary>
    /// Edits the search field.
    /// </summary>
    public void EditSearchField()
    {
        // Call edit page controller to edit page...
        var editQuickHelperSettings = new PageEditVariousController(MainHost.Instance.ApplicationContext?.MainForm).EditSearchField(this.currentPage, out var editQuickHelperOptionOpened);

        // True only when the settings were changed and accepted; the dirty marking and the queued
        // rebuild both depend on it.
        if (editQuickHelperSettings)
        {
            // Set all pages as dirty...
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Suchfeld wurde geändert.", PageSetDirtyMode.CurrentPageOnly | PageSetDirtyMode.LinkingPages | PageSetDirtyMode.MarkAsHint);

            // Rebuild website current page...
            MainHost.Instance.IdleQueueProcessor.Add("BuildWebsiteCurrentPage", () =>
            {
                // Runs through the idle queue so the build happens after the dialog has closed;
                // ExecuteCommandIfEnabled skips the build when the command is currently disabled.
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);

                // The UI refresh sits inside the queued action so it follows the rebuild instead
                // of racing it.
                owner.PerformUpdateUI(null);
            });
        }

        // Checked separately from the changed flag, so the quick-helper settings can open even
        // when nothing was saved, and they open after the rebuild has been queued.
        if (editQuickHelperOptionOpened)
        {
            LayoutEditingQuickHelper.EditSearchSettings();
        }
    }

    /// <summary>
    /// Edits the bread crumb.
    /// </summary>
    public void EditBreadCrumb()
    {
        // Call edit page controller to edit page...
        var editQuickHelperSettings = new PageEditVariousController(MainHost.Instance.ApplicationContext?.MainForm).EditBreadCrumb(this.currentPage, out var editQuickHelperOptionOpened);

        // Same flow as the search field: mark the current and linking pages dirty, then queue a
        // rebuild of the current page.
        if (editQuickHelperSettings)
        {
            // Set all pages as dirty...
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Breadcrumbs wurden geändert.", PageSetDirtyMode.CurrentPageOnly | PageSetDirtyMode.LinkingPages | PageSetDirtyMode.MarkAsHint);

            // Rebuild website current page...
            MainHost.Instance.IdleQueueProcessor.Add(nameof(EditBreadCrumb), () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);

                owner.PerformUpdateUI(null);
            });
        }

        // Opens the breadcrumb quick-helper settings on request, whether or not anything was
        // changed.
        if (editQuickHelperOptionOpened)
        {
            LayoutEditingQuickHelper.EditBreadCrumbSettings();
        }
    }

    /// <summary>
    /// Edits the extra menu.
    /// </summary>
    public void EditExtraMenu()
    {
        // Call edit page controller to edit page...
        var editQuickHelperSettings = new PageEditVariousController(MainHost.Instance.ApplicationContext?.MainForm).EditExtraMenu(out var editQuickHelperOptionOpened);

        // The extra menu edit takes no page argument, but the dirty marking still covers the
        // current page and the pages linking to it.
        if (editQuickHelperSettings)
        {
            // Set all pages as dirty...
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Extra-Menü wurde geändert.", PageSetDirtyMode.CurrentPageOnly | PageSetDirtyMode.LinkingPages | PageSetDirtyMode.MarkAsHint);

            // Rebuild website current page...
            MainHost.Instance.IdleQueueProcessor.Add(nameof(EditExtraMenu), () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);

                owner.PerformUpdateUI(null);
            });
        }

        // Opens the extra-menu quick-helper settings on request, independent of the changed flag.
        if (editQuickHelperOptionOpened)
        {
            LayoutEditingQuickHelper.EditExtraMenuSettings();
        }
    }

    /// <summary>
    /// Edits the freeware link.
    /// </summary>
    public void EditFreewareLink()
    {
        // Call edit page controller to edit page...
        var editQuickHelperSettings = new PageEditVariousController(MainHost.Instance.ApplicationContext?.MainForm).EditFreewareLink(this.currentPage, out var editQuickHelperOptionOpened);

        // Same flow as the other page extras, applied to the freeware link settings.
        if (editQuickHelperSettings)
        {
            // Set all pages as dirty...
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Freeware-Link wurde geändert.", PageSetDirtyMode.CurrentPageOnly | PageSetDirtyMode.LinkingPages | PageSetDirtyMode.MarkAsHint);

            // Rebuild website current page...
            MainHost.Instance.IdleQueueProcessor.Add(nameof(EditFreewareLink), () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);

                owner.PerformUpdateUI(null);
            });
        }

        // Opens the freeware settings on request, independent of the changed flag.
        if (editQuickHelperOptionOpened)
        {
            LayoutEditingQuickHelper.EditFreewareSettings();
        }
    }

    #endregion
}
