/*
 * Rewrites HTML and CSS text served by the preview web server. InsertAdditionalHtml puts script
 * and stylesheet tags before the closing head tag. It adds the bundled jQuery and jQuery UI only
 * when the page lacks its own, plus the other .js and .css files of the layout's inline-editing
 * folder; those tag lists are built once and cached in static fields. The Remove methods
 * neutralize or strip markup, and ReplaceAbsoluteServerUrls swaps the project's public address for
 * another base URL in certain pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.TaskBarBuddy.AppHost;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.PreviewingWebServer
   {
   internal static class PreviewHelper
      {
      /// <summary>
      /// Null or empty input comes back unchanged, as does text without a closing head tag. Every
      /// closing head tag is replaced by a block that ends with a new one. jQuery is emitted before
      /// jQuery UI and both before the folder files.
      /// </summary>
      public static string InsertAdditionalHtml(string text)
         {
         if (string.IsNullOrEmpty(text))
            {
            return text;
            }
         string add = $"{checkGetJQueryRef(text)}\r\n" +
            $"{checkGetJQueryUIRef(text)}\r\n" +
            $"\r\n" +
            $"{getAdditionalCss()}\r\n" +
            $"{getAdditionalJs()}\r\n" +
            $"\r\n" +
            $"<style>\r\n" +
            $"     :focus{{ outline:0 }}\r\n" +
            $"</style>\r\n" +
            $"</head>";
         text = text.Replace("</head>", add);
         return text;
         }

      /// <summary>
      /// Collects the folder's .js files except jquery.js and jquery-ui.js, which the check methods
      /// inject separately, and writes root-relative script tags under /inline-editing/.
      /// StringBuilder.ToString never returns null, so even an empty result is cached and reused on
      /// later calls.
      /// </summary>
      private static string getAdditionalJs()
         {
         if (_additionalJs == null)
            {
            var layout = TaskBarBuddyHost.Current.Project.GetLayout();
            var folderStorageManager = ((IGlobalFolderEnvironment)TaskBarBuddyHost.Current).FolderStorageManager;
            var folders = new[]
               {
               ("inline-editing", layout.GetInlineEditingFolder(folderStorageManager.InlineEditingFolder))
               };
            var sb = new StringBuilder();
            foreach (var (n, folder) in folders)
               {
               var files = from filePath in folder.SafeGetFiles("*.js")
                           let fileName = filePath.Name
                           where
                              fileName.EqualsNoCase("jquery.js") == false &&
                              fileName.EqualsNoCase("jquery-ui.js") == false
                           select fileName;
               List<string> fileNameList = files.ToList();
               // A case-insensitive sort fixes the load order regardless of file system order, so
               // b.js and A.js come out as A.js then b.js.
               fileNameList.Sort((x, y) => x.CompareNoCase(y));
               fileNameList.ForEach(fileName => sb.AppendLine($"<script src=\"/{n}/{fileName}\"></script>"));
               }
            _additionalJs = sb.ToString();
            }
         return _additionalJs;
         }

      /// <summary>
      /// Mirrors getAdditionalJs for .css files, skipping jquery.css and jquery-ui.css and emitting
      /// link tags cached in _additionalCss.
      /// </summary>
      private static string getAdditionalCss()
         {
         if (_additionalCss == null)
            {
            var layout = TaskBarBuddyHost.Current.Project.GetLayout();
            var folderStorageManager = ((IGlobalFolderEnvironment)TaskBarBuddyHost.Current).FolderStorageManager;
            var folders = new[]
               {
               ("inline-editing", layout.GetInlineEditingFolder(folderStorageManager.InlineEditingFolder))
               };
            var sb = new StringBuilder();
            foreach (var (n, folder) in folders)
               {
               var files = from filePath in folder.SafeGetFiles("*.css")
                           let fileName = filePath.Name
                           where
                              fileName.EqualsNoCase("jquery.css") == false && 
                              fileName.EqualsNoCase("jquery-ui.css") == false
                           select fileName;
               List<string> fileNameList = files.ToList();
               fileNameList.Sort((x, y) => x.CompareNoCase(y));
               fileNameList.ForEach(fileName => sb.AppendLine($"<link rel=\"stylesheet\" href=\"/{n}/{fileName}\" />"));
               }
            _additionalCss = sb.ToString();
            }
         return _additionalCss;
         }


      private static string _additionalJs;
      private static string _additionalCss;

      /// <summary>
      /// Injects the bundled jquery.js unless the page contains '/jquery-' followed by a digit, as
      /// in a versioned file name. Null text counts as no match.
      /// </summary>
      private static string checkGetJQueryRef(string text)
         {
         if (Regex.IsMatch(text ?? string.Empty, @"/jquery-\d") == false)
            {
            return "<script src=\"/inline-editing/jquery.js\"></script>";
            }
         return string.Empty;
         }
      /// <summary>
      /// A plain substring test. Null text, or a page without that exact path, gets the bundled
      /// copy.
      /// </summary>
      private static string checkGetJQueryUIRef(string text)
         {
         if (text?.Contains("/jquery-ui.js") != true)
            {
            return "<script src=\"/inline-editing/jquery-ui.js\"></script>";
            }
         return string.Empty;
         }

      /// <summary>
      /// Null or empty input is returned as is.
      /// </summary>
      public static string RemoveUnwantedHtml(string text)
         {
         if (string.IsNullOrEmpty(text))
            {
            return text;
            }
         text = text.Replace("url(none)", "none");
         // The check ignores case and spans line breaks. If any iframe tag already has a name
         // attribute, no iframe is changed; otherwise every opening iframe tag, in any letter
         // case, gets the same name.
         if (text.IndexOfNoCase("<iframe") >= 0 && Regex.IsMatch(text, "<iframe[^>]*\\bname\\b[^>]*", RegexOptions.IgnoreCase | RegexOptions.Singleline) == false)
            {
            // 2025-05-07 - Im Editiermodus soll die Navigation in Iframes gezielt abgefangen werden können
            // Das klappt nur, wenn die Frames ein Name-Attribut haben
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

      /// <summary>
      /// Matches DOCTYPE in any case. At index 0 or when absent the text is kept; with two leading
      /// spaces pdt is 2 and the result starts at the DOCTYPE.
      /// </summary>
      private static string doRemoveBeforeDocType(string text)
         {
         int pdt = text.IndexOfNoCase("<!DOCTYPE");
         if (pdt > 0)
            {
            return text[pdt..];
            }
         return text;
         }

      /// <summary>
      /// Layout-editing placeholders are removed first, then inline-editing placeholders from that
      /// result.
      /// </summary>
      public static string RemoveInlineEditingElements(string html) => 
         // 2025-04-06 - Mit true kommt wenigstens die Dropdown-Liste der Inline-Editing-Ressourcen zustande.
         PreviewManager.RemoveInlineEditingPlaceholders(LayoutPreviewManager.RemoveLayoutEditingPlaceholders(true, html));
      
      /// <summary>
      /// Rewrites only when the HTML is non-empty, the URL contains .php, and the HTML holds both
      /// the fixed marker string and the project's address with protocol. For non-empty HTML,
      /// urlAbsolute and webProject are dereferenced without null checks.
      /// </summary>
      public static string ReplaceAbsoluteServerUrls(string html, string replacementUrl, WebProject webProject, string urlAbsolute)
         {
         if (
            string.IsNullOrEmpty(html) == false &&
            urlAbsolute.Contains(".php") &&
            html.Contains("zp-shop-4234897239847") &&
            html.Contains(webProject.SettingsGeneral.WwwAddressWithProtocol)
            )
            {
            // Trailing slashes are trimmed from both addresses so the path slash after the host
            // appears once. A null replacementUrl stays null, which String.Replace treats as
            // empty, removing the address.
            string serverUrlToReplace = webProject.SettingsGeneral.WwwAddressWithProtocol.TrimEnd('/');
            if (string.IsNullOrEmpty(serverUrlToReplace))
               {
               return html;
               }
            string replacement = replacementUrl?.TrimEnd('/');
            return html.Replace(serverUrlToReplace, replacement);
            }
         return html;
         }
      }
}
