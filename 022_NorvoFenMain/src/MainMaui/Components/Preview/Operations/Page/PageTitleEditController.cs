/*
 * Lets the user edit a page's title in a dialog and reports whether anything changed. The dialog
 * and the follow-up preview command both run inside the scope returned by the project's
 * access-control check for editing the page. When the caller asks for a build and the page's
 * preview is dirty, the method routes a show-in-preview command for that page.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Pages.Add;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Page;

public static class PageTitleEditController
{
    internal static bool EditPageTitle(IWin32Window parentForm, WebPage? page, bool buildPage)
    {
        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, page))
        {
            using AddNewPageForm newPageForm = new()
            {
                Text = Resources.MainPageTreeUserControlNew_EditPageTitle_Title,
                AllowEmpty = true,
                ElementToEdit = page
            };
            // False comes back both when the dialog is cancelled and when it is confirmed without
            // changes, so callers cannot tell these cases apart.
            if (newPageForm.ShowDialog(parentForm) != DialogResult.OK || !newPageForm.AnythingChanged)
            {
                return false;
            }

            // With a null page both null-conditional comparisons yield false, so no command is
            // routed, but the method still returns true if the dialog reported a change.
            if (buildPage && (page?.PreviewBuildState == PageBuildState.Dirty || page?.PreviewDelayedBuildState == PageBuildState.Dirty))
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, new UICommandArgs().SetValue("page", page));
            }

            return true;
        }
    }
}
