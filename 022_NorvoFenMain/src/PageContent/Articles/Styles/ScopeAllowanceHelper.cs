/*
 * Decides which article-style folder scopes the current installation may edit, delete or save
 * into. A manufacturer installation passes every check and gets every scope. Otherwise the
 * layouter scopes are always open, the current-layout scope is open only when the project's layout
 * is local, and the all-layouts scope is never open.
 */
namespace NorvoFen.Main.PageContent.Articles.Styles;

using System;
using System.Collections.Generic;
using System.Linq;
using AppHost;
using RuntimeBusinessLogic.Layouts.Scopes;
using RuntimeBusinessLogic.Layouts.Styles.Articles;
using RuntimeBusinessLogic.BackupAndRestore.Backup;
using LicensingV17;
using RuntimeBusinessLogic.Layouts.Tools;

#nullable enable

internal static class ScopeAllowanceHelper
{
    /// <summary>
    /// A null style returns false. A scope value not handled below throws
    /// ArgumentOutOfRangeException instead of being denied.
    /// </summary>
    public static bool CanEditOrDeleteStyle(WebArticleStyle style)
    {
        if (style == null)
            return false;

        bool isMsm = LicenseManager.Instance.IsManufacturerInstallation;
        if (isMsm)
        {
            // MSM-V: Kann alles ändern.
            return true;
        }

        var project = MainHost.Instance.Project;

        switch (style.LoadedFromScope)
        {
            case FolderScope.AllLayouts:
                return false;

            case FolderScope.CurrentLayout:
            {
                if (LayoutLocationHelper.IsLocalLayout(project, project.GetLayout()))
                {
                    // Variante ändern erlaubt, wenn Variante lokal ist
                    return true;
                }

                // A layout that is not local falls through to the final false.
                break;
            }

            case FolderScope.LayouterIfElsePages:
            case FolderScope.LayouterIfModularPages:
                // Layouterstil - immer erlaubt
                return true;

            default:
                throw new ArgumentOutOfRangeException();
        }

        return false;
    }

    public static IEnumerable<FolderScope> GetAllowedStoreScopes()
    {
        bool isMsm = LicenseManager.Instance.IsManufacturerInstallation;
        if (isMsm)
        {
            // MSM-V: Alle Werte
            return Enum.GetValues(typeof(FolderScope)).Cast<FolderScope>();
        }

        var project = MainHost.Instance.Project;

        var ret = new List<FolderScope>();
        // The returned list keeps this order: the current layout first when it is allowed, then
        // the two layouter scopes.
        if (LayoutLocationHelper.IsLocalLayout(project, project.GetLayout()))
            ret.Add(FolderScope.CurrentLayout);

        ret.Add(FolderScope.LayouterIfElsePages);
        ret.Add(FolderScope.LayouterIfModularPages);

        return ret;
    }
}
