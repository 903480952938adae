/*
 * Rewrites HTML and CSS text served for previews. InsertAdditionalHtml puts jQuery, jQuery UI and
 * the script and style files of the layout's inline-editing folder in front of </head>. The file
 * lists are built once and kept in static fields, so later calls reuse them for the life of the
 * process. RemoveUnwantedHtml and RemoveUnwantedCss clean up markup, and
 * RemoveInlineEditingElements strips editing placeholders. ReplaceAbsoluteServerUrls swaps the
 * project's configured web address for another base URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.PreviewingWebServer
{
    static class PreviewHelper
    {
        // 2022-02-18: Die sind hier static, weil das auch von TBB und dortigem Preview benutzt wird.
        static string _additionalJs;
        /// <summary>
        /// Cached block of stylesheet links, filled the same way as _additionalJs.
        /// </summary>
        static string _additionalCss;

        public static string InsertAdditionalHtml(string text)
        {
            // Null or empty input is returned as is.
            if (string.IsNullOrEmpty(text)) return text;
            // Every exact-case </head> gets the block, and text without one comes back unchanged.
            // The jQuery checks look at the original text. The block places jQuery, then jQuery
            // UI, then the folder's CSS and scripts before the closing tag.
            text = text.Replace("</head>", $@"{checkGetJQueryRef(text)}
{checkGetJQueryUIRef(text)}

{getAdditionalCss()}
{getAdditionalJs()}

<style>
     :focus{{ outline:0 }}
</style>
</head>");
            return text;
        }

        static string getAdditionalJs()
        {
            if (_additionalJs == null)
            {
                var layout = TaskBarBuddyHost.Current.Project.GetLayout();

                // 2022-07-07: Die Ordner, deren JS wir einfügen.
                var folders = new List<(string subFolderNameAsReference, DirectoryInfo folder)>
                {
                    ("inline-editing", layout.GetInlineEditingFolder(((IGlobalFolderEnvironment)AppHost.TaskBarBuddyHost.Current).FolderStorageManager.InlineEditingFolder)),
                };
                var sb = new StringBuilder();
                foreach ((string subFolderNameAsReference, var folder) in folders)
                {
                    // jquery.js and jquery-ui.js are left out because checkGetJQueryRef and
                    // checkGetJQueryUIRef add them under their own conditions. The rest are sorted
                    // case-insensitively, so A.js, b.js and jquery.js yield tags for
                    // /inline-editing/A.js, then /inline-editing/b.js.
                    var otherJsFileNames = folder.SafeGetFiles("*.js").Select(filePath => filePath.Name).Where(fileName => !(fileName.EqualsNoCase("jquery.js") || fileName.EqualsNoCase("jquery-ui.js"))).ToList();
                    otherJsFileNames.Sort((x, y) => x.CompareNoCase(y));
                    otherJsFileNames.ForEach(fileName => sb.AppendLine($@"<script src=""/{subFolderNameAsReference}/{fileName}""></script>"));
                }
                _additionalJs = sb.ToString();
            }
            return _additionalJs;
        }

        static string getAdditionalCss()
        {
            if (_additionalCss == null)
            {
                var layout = TaskBarBuddyHost.Current.Project.GetLayout();

                // 2022-07-07: Die Ordner, deren CSS wir einfügen.
                var folders = new List<(string subFolderNameAsReference, DirectoryInfo folder)>
                {
                    ("inline-editing", layout.GetInlineEditingFolder(((IGlobalFolderEnvironment)AppHost.TaskBarBuddyHost.Current).FolderStorageManager.InlineEditingFolder)),
                };
                var sb = new StringBuilder();
                foreach ((string subFolderNameAsReference, var folder) in folders)
                {
                    // Uses the same filtering and ordering as the scripts, with jquery.css and
                    // jquery-ui.css excluded and each remaining file turned into a stylesheet
                    // link.
                    var otherCssFileNames = folder.SafeGetFiles("*.css").Select(filePath => filePath.Name).Where(fileName => !(fileName.EqualsNoCase("jquery.css") || fileName.EqualsNoCase("jquery-ui.css"))).ToList();
                    otherCssFileNames.Sort((x, y) => x.CompareNoCase(y));
                    otherCssFileNames.ForEach(fileName => sb.AppendLine($@"<link rel=""stylesheet"" href=""/{subFolderNameAsReference}/{fileName}"" />"));
                }
                _additionalCss = sb.ToString();
            }
            return _additionalCss;
        }

        static string checkGetJQueryRef(string text)
        {
            // The pattern needs a digit after /jquery-, so a versioned file such as
            // /jquery-3.4.1.min.js suppresses the bundled tag while /jquery-ui.js does not. Null
            // text counts as no match.
            if (!Regex.IsMatch(text ?? string.Empty, @"/jquery-\d")) // Wird nur eingefügt, wenn nicht irgendwoher schon per Nuget "/jquery-3.4.1.min.js" geladen wird. Beide Versionen können dann aber nicht koexistieren.
                return @"<script src=""/inline-editing/jquery.js""></script>";
            return string.Empty;
        }

        static string checkGetJQueryUIRef(string text)
        {
            // This is a plain, case-sensitive substring test, and null text yields the tag.
            if (!(text?.Contains("/jquery-ui.js") ?? false))
                return @"<script src=""/inline-editing/jquery-ui.js""></script>";
            return string.Empty;
        }

        public static string RemoveUnwantedHtml(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            // url(none) becomes none.
            text = text.Replace("url(none)", "none");
            // The iframe openings get name=__fra only when the text has an iframe and no iframe
            // tag carries a name attribute. If any one of them already has a name, none is
            // changed.
            if (text.IndexOfNoCase("<iframe") >= 0 && !Regex.IsMatch(text, @"<iframe[^>]*\bname\b[^>]*", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                text = text.ReplaceNoCase("<iframe", "<iframe name=__fra");
            // Runs last, after the other replacements.
            text = doRemoveBeforeDocType(text);
            return text;
        }

        public static string RemoveUnwantedCss(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            text = text.Replace("url(none)", "none");
            return text;
        }

        static string doRemoveBeforeDocType(string text)
        {
            // Entfernt aller wie Quelltext aussehender Text vor der 1. Zeile. Passiert, wenn schon HTML-Quelltext in der WYSIWYG-Source-Code-Ansicht landet.
            int i = text.IndexOfNoCase("<!DOCTYPE");
            // Both -1 (no doctype) and 0 (doctype already first) keep the text. With "abc<!DOCTYPE
            // html>" the index is 3 and the result starts at <!DOCTYPE.
            return i <= 0 ? text : text?.Substring(i, text.Length - i);
        }

        public static string RemoveInlineEditingElements(string html)
        {
            // Layout-editing placeholders are removed first, then the inline-editing placeholders
            // are removed from that result.
            return
                PreviewManager.RemoveInlineEditingPlaceholders(
                    LayoutPreviewManager.RemoveLayoutEditingPlaceholders(true, html)
                );
        }

        public static string ReplaceAbsoluteServerUrls(string html, string replacementUrl, WebProject webProject, string urlAbsolute)
        {
            // 2025-10-10: Um domain/x.php im iframe umzustrippen, einfach nur absolute URLs zu ersetzen.

            if (!string.IsNullOrEmpty(html)
                && urlAbsolute.Contains(".php") // Auch URLs wie /domain/impressum.php?unsubscribe=true wollen wir identifizieren.
                && html.Contains("zp-shop-4234897239847") // Je nach Einstellung werden die php-Dateien im Browser als CGI erkannt, also muss unser Wiedererkennungs-Zeug auch drin sein.
                && html.Contains(webProject.SettingsGeneral.WwwAddressWithProtocol))
            {
                string replaceOld = webProject.SettingsGeneral.WwwAddressWithProtocol.TrimEnd('/');
                // An address made only of slashes trims to empty. Returning here avoids
                // String.Replace, which rejects an empty search string.
                if (string.IsNullOrEmpty(replaceOld)) return html;
                // Trailing slashes are dropped on both sides, so a path that follows the base
                // keeps its single slash. A null replacement makes Replace delete the address.
                string replaceNew = replacementUrl?.TrimEnd('/');
                return html.Replace(replaceOld, replaceNew);
            }
            else
            {
                return html;
            }
        }
    }
}
