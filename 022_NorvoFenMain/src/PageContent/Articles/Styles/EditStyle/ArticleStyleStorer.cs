/*
 * Writes an article style (widget) to disk. For a new or copied style a folder scope must be
 * chosen first; the dialog overload asks the user, and the core Store overload then routes to
 * doCopyAndStore. That method takes the first article folder of the scope and picks a free
 * subfolder name from the style name. It then either copies the source folder and rewrites the
 * JSON there, or creates a folder with a generated "Standard" template and a widget.json. An
 * existing style is written back in place and keeps its LoadedFromScope. prepareName runs before
 * every write.
 */
using System;
using System.IO;
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
    internal static class ArticleStyleStorer
    {
        /// <summary>
        /// Returns true on both paths. storeLocation is the chosen scope for new or copied styles
        /// and the style's LoadedFromScope for existing ones. New or Copy without a chosen scope
        /// throws InvalidOperationException.
        /// </summary>
        internal static bool Store(
            WebArticleStyle style,
            OpenFor openFor,
            FolderScope? selectedStoreLocation,
            out FolderScope storeLocation)
        {
            if (style == null)
                throw new ArgumentNullException(nameof(style));

            if (NeedsStoreLocation(openFor))
            {
                if (!selectedStoreLocation.HasValue)
                    throw new InvalidOperationException("Der Speicherort muss vor dem Speichern neuer oder kopierter Widgets ausgewählt werden.");

                storeLocation = selectedStoreLocation.Value;
                StoreNewOrCopyToScope(style, openFor, storeLocation);
                return true;
            }

            storeLocation = StoreExisting(style);
            return true;
        }

        /// <summary>
        /// As above, for the style dialog: a new or copied style asks for its store location among the allowed
        /// scopes first; false (nothing stored) when the user cancels that choice.
        /// </summary>
        internal static bool Store(WebArticleStyle style, OpenFor openFor, out FolderScope storeLocation)
        {
            FolderScope? selectedStoreLocation = null;
            if (NeedsStoreLocation(openFor))
            {
                using var form = new Storing.SelectStoreLocationForm();
                // The dialog preselects the scope the style came from, or Undefined when the style
                // is null, and offers only the scopes from GetAllowedStoreScopes.
                form.Initialize(style?.LoadedFromScope ?? FolderScope.Undefined, ScopeAllowanceHelper.GetAllowedStoreScopes());
                // Any result other than OK counts as a cancel: storeLocation becomes Undefined and
                // nothing is written.
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    storeLocation = FolderScope.Undefined;
                    return false;
                }

                selectedStoreLocation = form.GetSelectedScope();
            }

            return Store(style, openFor, selectedStoreLocation, out storeLocation);
        }

        /// <summary>
        /// Only New and Copy need a scope; every other OpenFor value is stored as an existing
        /// style.
        /// </summary>
        internal static bool NeedsStoreLocation(OpenFor openFor)
        {
            return openFor == OpenFor.New || openFor == OpenFor.Copy;
        }

        internal static void StoreNewOrCopyToScope(
            WebArticleStyle style,
            OpenFor openFor,
            FolderScope storeLocation)
        {
            if (style == null)
                throw new ArgumentNullException(nameof(style));

            // Rejects modes other than New and Copy here, before any folder lookup happens.
            if (!NeedsStoreLocation(openFor))
                throw new ArgumentOutOfRangeException(nameof(openFor));

            doCopyAndStore(style, openFor, storeLocation);
        }

        internal static FolderScope StoreExisting(WebArticleStyle style)
        {
            if (style == null)
                throw new ArgumentNullException(nameof(style));

            prepareName(style);
            style.StoreToJsonFile(null, true);

            // The scope is returned unchanged because an existing style stays where it was loaded
            // from.
            return style.LoadedFromScope;
        }

        #region Privates

        private static void doCopyAndStore(
            WebArticleStyle style,
            OpenFor openFor,
            FolderScope folderScope)
        {
            if (style == null)
                throw new ArgumentNullException(nameof(style));

            WebProject project = MainHost.Instance.Project;
            FolderScopeController folderScopeController =
                new FolderScopeController(project.Context.GetFolderScopeSearchContext(project));

            // Output directories are left out. First() throws InvalidOperationException when the
            // scope has no article folder at all.
            DirectoryInfo[] directories = folderScopeController.GetFolders(
                folderScope,
                FolderKind.Article,
                withoutOutputDirs: true);

            DirectoryInfo parentFolderPath = directories.First();
            // The style must have a name: a null or empty Name gives an empty path, which
            // DirectoryInfo rejects with ArgumentException.
            DirectoryInfo newFolderPath = new DirectoryInfo(
                makeValidFolderName(parentFolderPath.FullName, style.Name ?? string.Empty));

            if (openFor == OpenFor.Copy)
            {
                // The whole source folder is copied first, so templates and other files come
                // along. Then the JSON is rewritten from the in-memory style under the original
                // JSON file name.
                LayoutCloneController.CopyFolderContent(
                    new DirectoryInfo(style.LoadedFromJsonFolderPath ?? string.Empty),
                    newFolderPath,
                    null,
                    0);

                FileInfo newJsonFilePath = newFolderPath.CombineFile(
                    ZspPathHelper.GetFileNameFromFilePath(style.LoadedFromJsonFilePath));

                prepareName(style);
                style.StoreToJsonFile(newJsonFilePath?.FullName ?? string.Empty, false);
                // Set after the write, so the copy now reports the scope it was saved into.
                style.LoadedFromScope = folderScope;
            }
            else if (openFor == OpenFor.New)
            {
                newFolderPath.Create();

                FileInfo dummyHtmlFilePath = newFolderPath.CombineFile("standard.html");

                // Any existing templates are replaced by one "Standard" template whose text is the
                // generated skeleton. A null ItemTemplates list is skipped.
                style.ItemTemplates?.Clear();
                style.ItemTemplates?.Add(new RuntimeBusinessLogic.Layouts.Templates.Files.ItemTemplate
                {
                    ArticleStyleName = style.Name ?? string.Empty,
                    UIName = "Standard",
                    FileNameNoExt = "standard",
                    RequiredPageFileType = ".html",
                    ReadFromFilePath = dummyHtmlFilePath?.FullName ?? string.Empty,
                    TextCode = new DummyArticleStyleContentCreator(style).CreateHtml()
                });

                FileInfo jsonFilePath = newFolderPath.CombineFile("widget.json");

                prepareName(style);
                style.StoreToJsonFile(jsonFilePath.FullName, false);
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// When the name differs from its folder-safe form and UIName is blank, the raw name is
        /// kept as UIName so the display keeps the original spelling. A null Name makes the
        /// condition false, because !null == true is false.
        /// </summary>
        private static void prepareName(WebArticleStyle style)
        {
            if (style == null)
                return;

            string validName = ProducerStringHelper.MakeValidFolderName(style.Name, null);
            if (!style.Name?.Equals(validName) == true && string.IsNullOrWhiteSpace(style.UIName))
                style.UIName = style.Name;
        }

        /// <summary>
        /// Tries the safe name, then name-1 through name-9, and finally name plus a 32-digit hex
        /// GUID. Example: if "Teaser" and "Teaser-1" exist, the result is "Teaser-2". It only
        /// checks for existence and creates no folder.
        /// </summary>
        private static string makeValidFolderName(string baseFolderPath, string desiredName)
        {
            if (string.IsNullOrEmpty(desiredName))
                return string.Empty;

            string name = ProducerStringHelper.MakeValidFolderName(desiredName, null);
            string path = ZspPathHelper.Combine(baseFolderPath, name);

            if (!Directory.Exists(path))
                return path;

            for (int index = 1; index < 10; index++)
            {
                path = ZspPathHelper.Combine(baseFolderPath, $"{name}-{index}");
                if (!Directory.Exists(path))
                    return path;
            }

            path = ZspPathHelper.Combine(baseFolderPath, $"{name}-{Guid.NewGuid():N}");
            return path;
        }

        #endregion
    }
}
