/*
 * Rewrites the HTML and CSS served to the preview. InsertAdditionalHtml places jQuery, jQuery UI,
 * and the layout's inline-editing stylesheets and scripts in front of each </head>. The Remove and
 * Replace methods patch markup and server addresses. The stylesheet and script tags are built from
 * the files in the layout's inline-editing folder on first use and then kept in static fields, so
 * every later call reuses that text. The methods that begin with an IsNullOrEmpty check return
 * null or empty input as given.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.InternalWebServer
{
    internal static class PreviewHelper
    {
        /// <summary>
        /// Filled once by getAdditionalJs and never reset, so .js files added or changed after the
        /// first call do not appear in its tags.
        /// </summary>
        private static string _additionalJs;
        /// <summary>
        /// Filled once by getAdditionalCss and never reset, so the link tags reflect the folder as
        /// it was on the first call.
        /// </summary>
        private static string _additionalCss;
        public static string InsertAdditionalHtml(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // The block ends with </head> because it replaces that tag. jQuery comes first and
            // jQuery UI second, ahead of the folder's own scripts, so each script finds the ones
            // it builds on already loaded.
            string additionalHtml = $@"{checkGetJQueryRef(text)}
{checkGetJQueryUIRef(text)}

{getAdditionalCss()}
{getAdditionalJs()}

<style>
     :focus{{ outline:0 }}
</style>
</head>";

            // string.Replace substitutes every occurrence, so each </head> gets the block. Text
            // without </head> comes back unchanged.
            text = text.Replace("</head>", additionalHtml);

            return text;
        }

        private static string getAdditionalJs()
        {
            if (_additionalJs == null)
            {
                var webProject = MainHost.Instance.Project;
                var layout = webProject.GetLayout(false);
                var fsm = ((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager;

                var folderList = new[]
                {
                    ("inline-editing", layout.GetInlineEditingFolder(fsm.InlineEditingFolder)),
                };

                var sb = new StringBuilder();
                foreach ((string folderName, DirectoryInfo folderPath) in folderList)
                {
                    // jquery.js and jquery-ui.js are skipped in any letter case because the two
                    // check methods emit their own tags for them.
                    var fileNames = folderPath.SafeGetFiles("*.js").Select(filePath => filePath.Name).Where(fileName => !fileName.EqualsNoCase("jquery.js") && !fileName.EqualsNoCase("jquery-ui.js")).ToList();
                    fileNames.Sort((x, y) => x.CompareNoCase(y));
                    // The ?v= value is the file's last-write time in ticks, so the URL changes
                    // when the file changes. If CombineFile yields null, ?. leaves v empty.
                    fileNames.ForEach(fileName => sb.AppendLine($"<script src=\"/{folderName}/{fileName}?v={folderPath.CombineFile(fileName)?.LastWriteTime.Ticks}\"></script>"));
                }

                _additionalJs = sb.ToString();
            }
            return _additionalJs;
        }

        private static string getAdditionalCss()
        {
            if (_additionalCss == null)
            {
                var webProject = MainHost.Instance.Project;
                var layout = webProject.GetLayout(false);
                var fsm = ((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager;

                var folderList = new[]
                {
                    ("inline-editing", layout.GetInlineEditingFolder(fsm.InlineEditingFolder)),
                };

                var sb = new StringBuilder();
                foreach ((string folderVirtualName, DirectoryInfo folderPath) in folderList)
                {
                    // Mirrors the script listing: .css files in the folder, minus jquery.css and
                    // jquery-ui.css, sorted by name without regard to case.
                    var fileNames = folderPath.SafeGetFiles("*.css").Select(filePath => filePath.Name).Where(fileName => !fileName.EqualsNoCase("jquery.css") && !fileName.EqualsNoCase("jquery-ui.css")).ToList();
                    fileNames.Sort((x, y) => x.CompareNoCase(y));
                    fileNames.ForEach(fileName => sb.AppendLine($"<link rel=\"stylesheet\" href=\"/{folderVirtualName}/{fileName}\" />"));
                }

                _additionalCss = sb.ToString();
            }
            return _additionalCss;
        }

        private static string checkGetJQueryRef(string text)
        {
            // Finds any "/jquery-" followed by a digit, as in a versioned file name. Only when
            // none occurs is the bundled copy added; null counts as having none.
            if (!Regex.IsMatch(text ?? string.Empty, "/jquery-\\d"))
            {
                return "<script src=\"/inline-editing/jquery.js\"></script>";
            }

            return string.Empty;
        }

        private static string checkGetJQueryUIRef(string text)
        {
            // The ?. with != true treats null text like text lacking "/jquery-ui.js", so the
            // bundled file is referenced in both cases.
            if (text?.Contains("/jquery-ui.js") != true)
            {
                return "<script src=\"/inline-editing/jquery-ui.js\"></script>";
            }

            return string.Empty;
        }

        public static string RemoveUnwantedHtml(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // Turns url(none) into the plain CSS keyword none.
            text = text.Replace("url(none)", "none");

            var indexIFrame = text.IndexOfNoCase("<iframe");
            // The regex scans the whole text, so a single named iframe anywhere stops the rewrite
            // and leaves unnamed iframes untouched.
            if (indexIFrame >= 0 && !Regex.IsMatch(text, "<iframe[^>]*\\bname\\b[^>]*", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                // Generate an iframe name anyway, because borderline-browsers (e.g. old IE v9.0.999) do not generate one in JS:
                text = text.ReplaceNoCase("<iframe", "<iframe name=__fra");
            }

            text = doRemoveBeforeDocType(text);

            return text;
        }

        public static string RemoveUnwantedCss(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            text = text.Replace("url(none)", "none");

            return text;
        }

        private static string doRemoveBeforeDocType(string text)
        {
            var indexIDocType = text.IndexOfNoCase("<!DOCTYPE");
            // Cuts only when the doctype starts after position 0. For example, "\r\n<!DOCTYPE
            // html>" gives index 2 and drops the two line-break characters. An index of 0 or -1
            // leaves the text as is.
            return indexIDocType > 0 ? text.Substring(indexIDocType) : text;
        }

        public static string RemoveInlineEditingElements(string html)
        {
            // Layout placeholders are removed first, and the inline-editing placeholders are then
            // removed from that result.
            return PreviewManager.RemoveInlineEditingPlaceholders(LayoutPreviewManager.RemoveLayoutEditingPlaceholders(true, html));
        }

        public static string ReplaceAbsoluteServerUrls(string html, string replacementUrl, WebProject webProject, string urlAbsolute)
        {
            // Rewriting happens only for .php addresses whose HTML contains the fixed marker
            // string. urlAbsolute must not be null, since Contains is called on it directly.
            if ((!string.IsNullOrEmpty(html)) && urlAbsolute.Contains(".php") && html.Contains("zp-shop-4234897239847"))
            {
                // With no project the ?? yields an empty string, which Contains always finds. The
                // IsNullOrEmpty check below then returns the HTML unchanged.
                if (html.Contains(webProject?.SettingsGeneral.WwwAddressWithProtocol ?? string.Empty))
                {
                    string wwwDomain = webProject?.SettingsGeneral.WwwAddressWithProtocol?.TrimEnd('/');
                    if (string.IsNullOrEmpty(wwwDomain)) { return html; }
                    // Both values lose trailing slashes so that they align. For example, an
                    // address ending in "/" is matched without it. A null replacement makes
                    // Replace delete each occurrence.
                    string preivewUrl = replacementUrl?.TrimEnd('/');
                    html = html.Replace(wwwDomain, preivewUrl);
                }
            }
            return html;
        }

    }
}
