/*
 * Fills the placeholders in preview HTML with values from the loaded web project and from the
 * folder or page that is currently selected. ReplaceHtmlPlaceholders first expands the backend URL
 * placeholder, then works out the project folder from the selection and hands it to
 * doReplaceHtmlPlaceholders. That method replaces the {WebProject.*} and {ProjectFolder.*} tokens
 * with names, counts and dates, then expands file path macros. replaceCss always runs last and
 * inserts the skin's preview CSS. If the HTML is empty or no project is loaded, every step except
 * the CSS insertion is skipped.
 */
using System;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.BackendRuntime.Code;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.Main.Properties;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Main.RightPreviewing.Helper;

public static class PlaceholderReplacer
{
    /// <summary>
    /// Ersetzt sämtliche Platzhalter im von Producer erzeugen HTML-Code -
    /// bezogen auf den tatächlichen Kontext.
    /// Erzeugung: 28.11.15
    /// </summary>
    public static string ReplaceHtmlPlaceholders(
        ExtendedPageTreeSelectionInformation selectionInformation,
        string html)
    {
        // The project is read before the empty check and is dereferenced right away for IsLoaded.
        WebProject currentWebProject = MainHost.Instance.Project;
        string result = html;

        // Wenn Fehler aufgetreten sind, diese behandeln:
        if (string.IsNullOrEmpty(result)
            || !currentWebProject.IsLoaded)
            return replaceCss(result);

        // expand placeholders...:
        result = BackendHelper.ExpandBackendUrlPlaceholder(result) ?? string.Empty;

            // Stays null for TreeSelectionMode.None, so the folder placeholders fall back to zero
            // counts and the "never" texts.
            WebProjectFolder? projectFolder = null;

            // If selectionInformation is null, the switch value is null and matches no case, so it
            // ends in the default branch and throws.
            switch(selectionInformation?.SelectionMode)
            {
                case TreeSelectionMode.ProjectFolder:
                     projectFolder = selectionInformation.ProjectFolder;
                              break;
 
                // For a page, the page's own folder supplies the folder values.
                case TreeSelectionMode.Page:
                               projectFolder = selectionInformation.Page.ProjectFolder;
                                           break;

                case TreeSelectionMode.None:
                         projectFolder = null;
                                break;

                default:
                        // Any selection mode not handled above stops the preview with an
                        // exception.
                        throw new ZpMainException(
                                $"Unexpected selection mode „{selectionInformation?.SelectionMode}“.");

            }

            result = doReplaceHtmlPlaceholders(result, currentWebProject, projectFolder);

        return replaceCss(result);
    }

    private static string replaceCss(string html)
    {
        if(!string.IsNullOrEmpty(html))
        {
            html = html.Replace("/*{CSS}*/", ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainFormResourcesHolder.InternalPreviewStylesCss);
        }

        return html;
    }


    /// <summary>
    /// Each token is replaced wherever it occurs, and tokens missing from the HTML are simply left
    /// alone. ExpandFilePathMacros runs only after all the tokens are replaced.
    /// </summary>
    private static string doReplaceHtmlPlaceholders(
        string html,
        WebProject webProject,
        WebProjectFolder? projectFolder)
    {

        // Statistik-Objekte holen:
        WebProjectStatistics? webProjectStatistics = webProject == null
                                                    ? null
                                                    : new WebProjectStatistics(webProject, false);
        // Null when there is no folder, so the folder counts give 0 and the folder dates show the
        // "never" resource texts.
        WebProjectFolderStatistics? webProjectFolderStatistics = projectFolder?.Statistics;


        // Platzhalter vom Typ {WebProject.*}
        html = html.Replace("{WebProject.Name}",
            webProject == null ? string.Empty : webProject.SettingsGeneral.Title);
        // Counts fall back to 0 when there are no statistics. For example,
        // {WebProject.TotalPagesCount} becomes "0".
        html = html.Replace("{WebProject.TotalPagesCount}",
            Convert.ToString(webProjectStatistics?.TotalPagesCount ?? 0));
        html = html.Replace("{WebProject.ActivePagesCount}",
            Convert.ToString(webProjectStatistics?.ActivePagesCount ?? 0));
        html = html.Replace("{WebProject.InactivePagesCount}",
            Convert.ToString(webProjectStatistics?.InactivePagesCount ?? 0));
        html = html.Replace("{WebProject.ImageAssetsCount}",
            Convert.ToString(webProjectStatistics?.ImageAssetsCount ?? 0));
        html = html.Replace("{WebProject.FileAssetsCount}",
            Convert.ToString(webProjectStatistics?.FileAssetsCount ?? 0));

        // A name is taken only when the folder is actually a WebPage. For a plain folder, or a
        // page with an empty name, the project title is used instead. Both tokens below then get
        // the same value.
        string projectFolderName = (projectFolder as WebPage)?.Name;
        if(string.IsNullOrEmpty(projectFolderName))
            projectFolderName = webProject == null ? string.Empty : webProject.SettingsGeneral.Title;

        html = html.Replace("{ProjectFolder.Name}", projectFolderName);
        html = html.Replace("{WebProjectOrProjectFolder.Name}", projectFolderName);

        // The ObjectID is URL-encoded. With no folder, the empty string is encoded instead.
        html = html.Replace("{ProjectFolder.ObjectID}",
            ProducerPathHelper.UrlEncode(projectFolder == null
                                                    ? string.Empty
                                                    : projectFolder.ObjectID));
        html = html.Replace("{ProjectFolder.TotalPagesCount}",
            Convert.ToString(webProjectFolderStatistics?.TotalPagesCount ?? 0));
        html = html.Replace("{ProjectFolder.ActivePagesCount}",
            Convert.ToString(webProjectFolderStatistics?.ActivePagesCount ?? 0));
        html = html.Replace("{ProjectFolder.InactivePagesCount}",
            Convert.ToString(webProjectFolderStatistics?.InactivePagesCount ?? 0));

        // A date of DateTime.MinValue or earlier counts as never published, and the resource text
        // is shown in place of a date.
        if(webProjectFolderStatistics == null
            || webProjectFolderStatistics.LastPublishedDate <= DateTime.MinValue)
            html = html.Replace("{ProjectFolder.LastPublishedDate}",
                Resources.Str_UIMain_NeverPublished);
        else
            html = html.Replace("{ProjectFolder.LastPublishedDate}",
                webProjectFolderStatistics.LastPublishedDate.FormatDateAndTime());

        // Same rule for the modification date: a MinValue date shows the never-modified text.
        if(webProjectFolderStatistics == null
            || webProjectFolderStatistics.LastModifiedDate <= DateTime.MinValue)
            html = html.Replace("{ProjectFolder.LastModifiedDate}",
                Resources.Str_UIMain_NeverModified);
        else
            html = html.Replace("{ProjectFolder.LastModifiedDate}",
                webProjectFolderStatistics.LastModifiedDate.FormatDateAndTime());
        
        
        // Project dates show relative text followed by the absolute date in parentheses. Folder
        // dates above show only the absolute form.
        if (webProjectStatistics == null || webProjectStatistics.LastPublishedDate <= DateTime.MinValue)
            html = html.Replace("{WebProject.LastPublishedDate}",
                                                            Resources.Str_UIMain_NeverPublished);
        else
            html = html.Replace("{WebProject.LastPublishedDate}",
                                                            $"{webProjectStatistics.LastPublishedDate.FormatAgo(true)}" +
                                                            $" ({webProjectStatistics.LastPublishedDate.FormatDateAndTime()})");

        // As above, a missing or MinValue modification date gives the never-modified text.
        if (webProjectStatistics == null || webProjectStatistics.LastModifiedDate <= DateTime.MinValue)
            html = html.Replace("{WebProject.LastModifiedDate}",
                                                            Resources.Str_UIMain_NeverModified);
        else
            html = html.Replace("{WebProject.LastModifiedDate}",
                                                            $"{webProjectStatistics.LastModifiedDate.FormatAgo(true)}" +
                                                            $" ({webProjectStatistics.LastModifiedDate.FormatDateAndTime()})");

        // zu guter Letzt auch Namens-Makros expandieren:
        return html.ExpandFilePathMacros();
    }
}
