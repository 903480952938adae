/*
 * Opens one modal editor dialog for each of four page elements (search field, breadcrumb, extra
 * menu, freeware link). Each dialog reports whether the page needs rebuilding and whether the user
 * asked for settings. Every method follows the same steps: create the form, initialize it, show it
 * modally, read WantSettings, then dispose the form. The dialog's owner is the stored form, or the
 * host's active form when none was given.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.ContentOperations.Page.EditVarious;

internal sealed class PageEditVariousController
{
    private readonly Form _owner;

    public PageEditVariousController(Form owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Returns true only when the dialog closed with OK and the form reports NeedsRebuild.
    /// WantSettings is read whatever button closed the dialog, so a cancelled dialog can still set
    /// wantSettings.
    /// </summary>
    public bool EditSearchField(WebPage page, out bool wantSettings)
    {
        using (var form = new SearchFieldEditForm())
        {
            form.Initialize(page);
            var dlg = form.ShowDialog(_owner ?? MainHost.GetIntelligentActiveForm());
            wantSettings = form.WantSettings;

            return dlg == DialogResult.OK && form.NeedsRebuild;
        }
    }

    public bool EditBreadCrumb(WebPage page, out bool wantSettings)
    {
        // A null page returns false with wantSettings false, and no dialog is shown.
        if (page == null)
        {
            wantSettings = false;
            return false;
        }

        using (var form = new BreadCrumbEditForm())
        {
            form.Initialize(page);
            var dlg = form.ShowDialog(_owner ?? MainHost.GetIntelligentActiveForm());
            wantSettings = form.WantSettings;

            return dlg == DialogResult.OK && form.NeedsRebuild;
        }
    }

    public bool EditExtraMenu(out bool wantSettings)
    {
        using (var form = new ExtraMenuEditForm())
        {
            form.Initialize();
            var dlg = form.ShowDialog(_owner ?? MainHost.GetIntelligentActiveForm());
            wantSettings = form.WantSettings;

            return dlg == DialogResult.OK && form.NeedsRebuild;
        }
    }

    public bool EditFreewareLink(WebPage page, out bool wantSettings)
    {
        if (page == null)
        {
            wantSettings = false;
            return false;
        }

        using (var form = new FreewareLinkEditForm())
        {
            form.Initialize(page);
            var dlg = form.ShowDialog(_owner ?? MainHost.GetIntelligentActiveForm());
            wantSettings = form.WantSettings;

            return dlg == DialogResult.OK && form.NeedsRebuild;
        }
    }
}
