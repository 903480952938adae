/*
 * Rewrites preview HTML by putting extra tags in place of the closing head tag. The tags are
 * jQuery and jQuery UI script tags, added only when the page does not already reference them;
 * links for the layout-editing folder's other CSS and JS files; and a style that removes focus
 * outlines. The CSS and JS tag lists are read from the current project's layout folder on first
 * use and then cached in static fields for the rest of the process, so files added later are not
 * picked up. The two jQuery tags are looked up again on every call.
 */
using System.Text;
using System.Text.RegularExpressions;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Webserver
{
    internal static class LayoutPreviewHelper
    {
        /// <summary>
        /// Null means the list is not built yet. An empty string is a valid cached result for a
        /// folder with no matching files.
        /// </summary>
        private static string? _additionalJs;
        private static string? _additionalCss;

        public static string InsertAdditionalHtml(string text)
        {
            // Null or empty input returns before any project or folder lookup.
            if (string.IsNullOrEmpty(text))
                return text;

            // jQuery and jQuery UI come first, so the layout's own scripts that follow can use
            // them.
            var replacement = $"{checkGetJQueryRef(text)}\r\n"
                + $"                       {checkGetJQueryUIRef(text)}\r\n\r\n"
                + $"                       {getAdditionalCss()}\r\n"
                + $"                       {getAdditionalJs()}\r\n\r\n"
                + $"                       <style>\r\n"
                + $"                           :focus{{ outline:0 }}\r\n"
                + $"                       </style>\r\n"
                + $"                       </head>";
            // This is an ordinal, case-sensitive replacement of every "</head>". Input without
            // that exact tag comes back unchanged, but the cached tag lists are still built.
            text = text.Replace("</head>", replacement);

            return text;
        }

        private static string getAdditionalJs()
        {
            if (_additionalJs == null)
            {
                var project = MainHost.Instance.Project;
                var layout = project.GetLayout(false);
                var folderStorageManager = MainHost.Instance.FolderStorageManager;
                // Each pair maps a URL prefix to a folder. The prefix becomes the first path
                // segment of each src.
                var dirs = new[]
                {
                    ("layout-editing", layout.GetLayoutEditingFolder(folderStorageManager.LayoutEditingFolder))
                };

                StringBuilder sb = new();

                foreach ((string prefix, var dir) in dirs)
                {
                    // jQuery files are dropped here because checkGetJQueryRef and
                    // checkGetJQueryUIRef emit them separately. For example, "app.js" and
                    // "Jquery-3.7.1.js" leave only "app.js".
                    var filesNames = dir.SafeGetFiles("*.js")
                        .Select(filePath => filePath.Name)
                        .Where(fileName =>
                            !fileName.EqualsNoCase("jquery.js")
                            && !fileName.StartsWithNoCase("jquery-")
                            && !fileName.EqualsNoCase("jquery-ui.js")
                        )
                        .ToList();
                    // A case-insensitive sort fixes the load order. For example, "b.js", "A.js"
                    // and "c.js" load as A, b, c.
                    filesNames.Sort((x, y) => x.CompareNoCase(y));

                    filesNames.ForEach(fileName =>
                    {
                        sb.AppendLine($"<script src=\"/{prefix}/{fileName}\"></script>");
                    });
                }

                // The field is assigned only after the loop completes.
                _additionalJs = sb.ToString();
            }

            return _additionalJs;
        }

        private static string getAdditionalCss()
        {
            if (_additionalCss == null)
            {
                var project = MainHost.Instance.Project;
                var layout = project.GetLayout(false);
                var folderStorageManager = MainHost.Instance.FolderStorageManager;
                var dirs = new[]
                {
                    ("layout-editing", layout.GetLayoutEditingFolder(folderStorageManager.LayoutEditingFolder))
                };

                StringBuilder sb = new();

                foreach ((string prefix, var dir) in dirs)
                {
                    // Unlike the JS filter, only the exact names jquery.css and jquery-ui.css are
                    // excluded; other jquery-* stylesheets are kept.
                    var filesNames = dir.SafeGetFiles("*.css")
                        .Select(filePath => filePath.Name)
                        .Where(fileName =>
                            !fileName.EqualsNoCase("jquery.css")
                            && !fileName.EqualsNoCase("jquery-ui.css")
                        )
                        .ToList();
                    filesNames.Sort((x, y) => x.CompareNoCase(y));

                    filesNames.ForEach(fileName =>
                    {
                        sb.AppendLine($"<link rel=\"stylesheet\" href=\"/{prefix}/{fileName}\" />");
                    });
                }

                _additionalCss = sb.ToString();
            }

            return _additionalCss;
        }

        private static string checkGetJQueryRef(string text)
        {
            // Matches a versioned reference such as "/jquery-3.7.1.min.js". A plain "/jquery.js"
            // does not match, so a tag is still added in that case.
            if (!Regex.IsMatch(text, @"/jquery-\d"))
                return getLayoutEditingScriptTag("jquery.js", "jquery-*.js");
            return string.Empty;
        }

        private static string checkGetJQueryUIRef(string text)
        {
            // This is a plain substring test, so "/jquery-ui" anywhere in the page counts as an
            // existing reference.
            if (!text.Contains("/jquery-ui"))
                return getLayoutEditingScriptTag("jquery-ui.js", "jquery-ui*.js");

            return string.Empty;
        }

        /// <summary>
        /// Returns a script tag for the exact preferred file if it exists. Otherwise it uses the
        /// first fallback match in case-insensitive order, or an empty string if nothing matches.
        /// For example, with no jquery.js but jquery-3.6.0.js and jquery-3.7.1.js present,
        /// jquery-3.6.0.js is chosen.
        /// </summary>
        private static string getLayoutEditingScriptTag(string preferredFileName, string fallbackPattern)
        {
            var project = MainHost.Instance.Project;
            var layout = project.GetLayout(false);
            var folderStorageManager = MainHost.Instance.FolderStorageManager;
            var dir = layout.GetLayoutEditingFolder(folderStorageManager.LayoutEditingFolder);
            var preferredFile = dir.CombineFile(preferredFileName);
            string? script = preferredFile.Exists
                ? preferredFile.Name
                : dir.SafeGetFiles(fallbackPattern)
                    .Select(filePath => filePath.Name)
                    .Order(StringComparer.OrdinalIgnoreCase)
                    .FirstOrDefault();

            // An empty string is returned when neither the preferred file nor any fallback match
            // exists.
            if (!string.IsNullOrWhiteSpace(script))
                return $"<script src=\"/layout-editing/{script}\"></script>";

            return string.Empty;
        }
    }
}
