/*
 * Puts items from the recycler back into the project given to the constructor. TryRestore checks
 * the item's Type and calls one private method per kind. Each of those looks up the item's parent
 * objects by the IDs stored on the deleted item. If a parent is missing, it returns a failed
 * result with a German message; otherwise it imports the item through a new
 * RecyclerItemDeserializationController and returns a success result whose Goto holds the imported
 * object. Restores of articles, paragraphs, columns and containers then rebuild the current page
 * view when that page is the one changed. Page restores move the main tree to the new page
 * instead.
 */
using System;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Recycler.ViewModels.Restore;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.Recycler.ViewControllers.Restore
{
    /// <summary>
    /// Holds only the project reference, so one instance can restore any number of items from that
    /// project's recycler, one call to TryRestore at a time.
    /// </summary>
    public sealed class RecyclerRestoreHelper
    {
        /// <summary>
        /// Set once by the constructor and read by every restore method for parent lookups and for
        /// the deserialization controller, so it must not be null before TryRestore is called.
        /// </summary>
        private WebProject project;

        /// <summary>
        /// An article needs four parents to exist again: its page, the named area on that page, the
        /// paragraph and the column. A miss on any one of them yields Success = false with no
        /// import done.
        /// </summary>
        private ArticleRestoreResult TryRestoreArticle(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem != null)
            {
                // Elternobjekte von gelöschtem Artikel ermitteln
                WebPage page = project.PageManager.GetPageByID(deletedItem.ParentPageID);
                // The area is kept by name, not by ID, so a null or empty name counts as a missing
                // parent in the check below.
                string areaName = deletedItem.ParentAreaName;
                WebParagraph paragraph = project.ParagraphManager.GetParagraphByID(deletedItem.ParentParagraphID);
                WebParagraphColumn column = project.ParagraphColumnManager.GetParagraphColumnByID(deletedItem.ParentColumnID);

                // Prüfen, ob Elternobjekte vorhanden sind

                if (page == null || string.IsNullOrEmpty(areaName) || paragraph == null || column == null)
                {
                    // Seite nicht vorhanden - Wiederherstellung abbrechen, aber diesen Umstand verkünden
                    ArticleRestoreResult fail = new ArticleRestoreResult { Success = false, Message = "Der Artikel konnte nicht wiederhergestellt werden, weil ein übergeordnetes Element nicht mehr vorhanden ist.\r\n\r\nDer Artikel wurde in die Zwischenablage kopiert. Bitte fügen Sie ihn manuell ein." };
                    return fail;
                }

                // A fresh controller is made for each restore; it shares nothing with earlier
                // calls except the project it writes into.
                RecyclerItemDeserializationController controller = new RecyclerItemDeserializationController(project);
                // The imported article becomes the result's Goto target, so the caller can select
                // it after the restore.
                WebArticle article = controller.ImportArticle(deletedItem, page, areaName, paragraph, column);

                // Ergebnis vorbereiten
                ArticleRestoreResult ok = new ArticleRestoreResult { Success = true, Goto = article };

                // Falls gerade die lokale Seite angesehen wird, so wird die Bearbeitungsansicht neu aufgebaut
                int? currentPageSelected = MainHost.Instance.ApplicationContext?.MainForm?.Context.PagesAndPreview.TreeSelectionInformation?.Page?.ID;
                // The selected page ID comes from a null-conditional chain, so it is null when
                // nothing is selected or no main form exists. A nullable compare with null is
                // false, so no rebuild runs then. For example, a selected page 12 and a parent
                // page 12 trigger the build command; a selected page 7 does not.
                if (currentPageSelected == page.ID)
                {
                    // Frischer Build des Projektes
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                }

                // The build command, if enabled, has already been started here, so the caller gets
                // the result after the view refresh has been requested.
                return ok;
            }

            else
            {
                // A null item gives a failed result here instead of the exception that TryRestore
                // throws for the same input.
                return new ArticleRestoreResult() { Success = false, Message = "Der Artikel konnte nicht wiederhergestellt werden, weil er nicht mehr vorhanden ist." };
            }
        }

        /// <summary>
        /// A column needs its page, its area name and its paragraph. Unlike the article path, no
        /// column ID is looked up, because the column itself is the item being rebuilt.
        /// </summary>
        private ColumnRestoreResult TryRestoreColumn(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem != null)
            {
                // Elternobjekte von gelöschter Spalte ermitteln
                WebPage page = project.PageManager.GetPageByID(deletedItem.ParentPageID);
                string areaName = deletedItem.ParentAreaName;
                WebParagraph paragraph = project.ParagraphManager.GetParagraphByID(deletedItem.ParentParagraphID);

                // Prüfen, ob Elternobjekte vorhanden sind

                if (page == null || string.IsNullOrEmpty(areaName) || paragraph == null)
                {
                    // Seite nicht vorhanden - Wiederherstellung abbrechen, aber diesen Umstand verkünden
                    ColumnRestoreResult fail = new ColumnRestoreResult() { Success = false, Message = "Die Spalte konnte nicht wiederhergestellt werden, weil ein übergeordnetes Element nicht mehr vorhanden ist.\r\n\r\nDie Spalte wurde in die Zwischenablage kopiert. Bitte fügen Sie sie manuell ein." };
                    return fail;
                }

                RecyclerItemDeserializationController controller = new RecyclerItemDeserializationController(project);
                // The paragraph passed in becomes the column's new owner, so the column goes back
                // into the same paragraph it was deleted from.
                WebParagraphColumn column = controller.ImportColumn(deletedItem, page, areaName, paragraph);
                ColumnRestoreResult ok = new ColumnRestoreResult() { Success = true, Goto = column };

                // Falls gerade die lokale Seite angesehen wird, so wird die Bearbeitungsansicht neu aufgebaut
                int? currentPageSelected = MainHost.Instance.ApplicationContext?.MainForm.Context.PagesAndPreview.TreeSelectionInformation?.Page?.ID;
                // This uses the same rule as for articles: the page view is rebuilt only when the
                // restored column's page is the one selected in the tree.
                if (currentPageSelected == page.ID)
                {
                    // Frischer Build des Projektes
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                }

                return ok;
            }

            else
            {
                return new ColumnRestoreResult() { Success = false, Message = "Die Spalte konnte nicht wiederhergestellt werden, weil sie nicht mehr vorhanden ist." };
            }
        }

        /// <summary>
        /// A container sits directly in a page area, so only the page and the area name must still
        /// exist for it to be restored.
        /// </summary>
        private ContainerRestoreResult TryRestoreContainer(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem != null)
            {
                // Elternobjekte von gelöschtem Container ermitteln
                WebPage page = project.PageManager.GetPageByID(deletedItem.ParentPageID);
                String areaName = deletedItem.ParentAreaName;

                // Prüfen, ob Elternobjekte vorhanden sind

                if (page == null || string.IsNullOrEmpty(areaName))
                {
                    // Seite nicht vorhanden - Wiederherstellung abbrechen, aber diesen Umstand verkünden
                    ContainerRestoreResult fail = new ContainerRestoreResult() { Success = false, Message = "Der Container konnte nicht wiederhergestellt werden, weil ein übergeordnetes Element nicht mehr vorhanden ist.\r\n\r\nDer Container wurde in die Zwischenablage kopiert. Bitte fügen Sie ihn manuell ein." };
                    return fail;
                }

                RecyclerItemDeserializationController controller = new RecyclerItemDeserializationController(project);
                // The container goes back into the named area of the page it came from.
                WebContainer container = controller.ImportContainer(deletedItem, page, areaName);
                ContainerRestoreResult ok = new ContainerRestoreResult() { Success = true, Goto = container };

                // Falls gerade die lokale Seite angesehen wird, so wird die Bearbeitungsansicht neu aufgebaut
                int? currentPageSelected = MainHost.Instance.ApplicationContext?.MainForm.Context.PagesAndPreview.TreeSelectionInformation?.Page?.ID;
                // The rebuild is limited to the case where the container's page is the page being
                // shown; other pages are left as they are.
                if (currentPageSelected == page.ID)
                {
                    // Frischer Build des Projektes
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                }

                return ok;
            }

            else
            {
                return new ContainerRestoreResult() { Success = false, Message = "Der Container konnte nicht wiederhergestellt werden, weil er nicht mehr vorhanden ist." };
            }
        }

        /// <summary>
        /// Stores the project without checking it; a null project only fails later, when a restore
        /// method reads its managers.
        /// </summary>
        public RecyclerRestoreHelper(WebProject project)
        {
            this.project = project;
        }

        /// <summary>
        /// The single public entry point. A null item throws ArgumentNullException before any
        /// lookup. The return type is the common base, so a caller reads Success and Message and
        /// casts to the specific result type to reach its Goto.
        /// </summary>
        public BaseRestoreResult TryRestore(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem == null)
            {
                // Ohne Item keine Rettung - UPS
                throw new ArgumentNullException(nameof(deletedItem));
            }

            BaseRestoreResult result;

            // Each case maps to exactly one private method, and each of those builds its own
            // result subtype.
            switch (deletedItem.Type)
            {
                case DeletedItemType.Article:
                    // Letzte Instanz: Objektorientiertes Zurückholen
                    result = TryRestoreArticle(deletedItem);
                    break;

                case DeletedItemType.Paragraph:
                    // Reihe wiederherstellen
                    result = TryRestoreParagraph(deletedItem);
                    break;

                case DeletedItemType.Column:
                    result = TryRestoreColumn(deletedItem);
                    break;

                case DeletedItemType.Container:
                    result = TryRestoreContainer(deletedItem);
                    break;

                case DeletedItemType.Page:
                    result = TryRestorePage(deletedItem);
                    break;

                case DeletedItemType.ImageAsset:
                    result = TryRestoreImageAsset(deletedItem);
                    break;

                case DeletedItemType.FileAsset:
                    result = TryRestoreFileAsset(deletedItem);
                    break;

                default:
                    // Any DeletedItemType value not listed above throws with an empty message, so
                    // a new item kind needs its own case and method here.
                    throw new ArgumentOutOfRangeException(nameof(deletedItem.Type), deletedItem.Type, string.Empty);
            }

            return result;
        }

        /// <summary>
        /// A file needs only its asset category. No page view is rebuilt and the tree is not moved,
        /// because assets are not part of a page.
        /// </summary>
        private FileAssetRestoreResult TryRestoreFileAsset(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem != null)
            {
                // Elternobjekt von gelöschter Datei ermitteln
                WebAssetCategory category = project.AssetManager.GetAssetCategoryByID(deletedItem.ParentCategoryID);

                // Prüfen, ob Elternobjekte vorhanden sind

                if (category == null)
                {
                    // Seite nicht vorhanden - Wiederherstellung abbrechen, aber diesen Umstand verkünden
                    FileAssetRestoreResult fail = new FileAssetRestoreResult() { Success = false, Message = "Die Datei konnte nicht wiederhergestellt werden, weil die übergeordnete Kategorie nicht mehr vorhanden ist.\r\n\r\nDie Datei wurde in die Zwischenablage kopiert. Bitte fügen Sie sie manuell in der Dateiverwaltung ein." };
                    return fail;
                }

                RecyclerItemDeserializationController controller = new RecyclerItemDeserializationController(project);
                // The category found above becomes the parent of the imported file in the asset
                // store.
                WebFileAsset imageAsset = controller.ImportFileAsset(deletedItem, category);
                FileAssetRestoreResult ok = new FileAssetRestoreResult() { Success = true, Goto = imageAsset };

                return ok;
            }

            else
            {
                return new FileAssetRestoreResult() { Success = false, Message = "Die Datei konnte nicht wiederhergestellt werden, weil sie nicht mehr vorhanden ist." };
            }
        }

        /// <summary>
        /// Images are restored like files: a category lookup by ParentCategoryID, then an import,
        /// with no view refresh and no navigation.
        /// </summary>
        private ImageAssetRestoreResult TryRestoreImageAsset(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem != null)
            {
                // Elternobjekt von gelöschtem Bild ermitteln
                WebAssetCategory category = project.AssetManager.GetAssetCategoryByID(deletedItem.ParentCategoryID);

                // Prüfen, ob Elternobjekte vorhanden sind

                if (category == null)
                {
                    // Seite nicht vorhanden - Wiederherstellung abbrechen, aber diesen Umstand verkünden
                    ImageAssetRestoreResult fail = new ImageAssetRestoreResult() { Success = false, Message = "Das Bild konnte nicht wiederhergestelle werden, weil das übergeordnete Album nicht mehr vorhanden ist.\r\n\r\nDas Bild wurde in die Zwischenablage kopiert. Bitte fügen Sie es manuell in der Bilderverwaltung ein." };
                    return fail;
                }

                RecyclerItemDeserializationController controller = new RecyclerItemDeserializationController(project);
                // The imported image is returned as Goto, so the caller can show it in its
                // category.
                WebImageAsset imageAsset = controller.ImportImageAsset(deletedItem, category);
                ImageAssetRestoreResult ok = new ImageAssetRestoreResult() { Success = true, Goto = imageAsset };

                return ok;
            }

            else
            {
                return new ImageAssetRestoreResult() { Success = false, Message = "Das Bild konnte nicht wiederhergestellt werden, weil es nicht mehr vorhanden ist." };
            }
        }

        /// <summary>
        /// A page's parent may be either another page or a project folder, so both kinds of lookup
        /// are tried before the restore gives up.
        /// </summary>
        private PageRestoreResult TryRestorePage(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem != null)
            {
                // Elternobjekt von gelöschter Seite ermitteln
                WebPage page = project.PageManager.GetPageByID(deletedItem.ParentPageID);

                // The folder lookup runs only if no page has that ID. Its result is stored in the
                // same WebPage variable, so a folder parent and a page parent are passed to
                // ImportPage in the same way.
                if (page == null)
                {
                    page = project.PageManager.GetProjectFolderByID(deletedItem.ParentPageID);
                }

                // Prüfen, ob Elternobjekte vorhanden sind

                if (page == null)
                {
                    // Seite nicht vorhanden - Wiederherstellung abbrechen, aber diesen Umstand verkünden
                    PageRestoreResult fail = new PageRestoreResult() { Success = false, Message = "Die Seite konnte nicht wiederhergestellt werden, weil die übergeordnete Seite nicht mehr vorhanden ist.\r\n\r\nDie Seite wurde in die Zwischenablage kopiert. Bitte fügen Sie sie manuell ein." };
                    return fail;
                }

                RecyclerItemDeserializationController controller = new RecyclerItemDeserializationController(project);
                // The found page or folder is handed over as the new page's parent.
                WebPage importedPage = controller.ImportPage(deletedItem, page);
                PageRestoreResult ok = new PageRestoreResult() { Success = true, Goto = importedPage };

                // Im Baum zur wiederhergestellten Seite springen
                MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                MainFormContext context = mainForm?.Context;
                // Navigation needs a main form context and a non-null imported page; without
                // either, the restore still succeeds but the tree stays where it is.
                if (context != null && importedPage != null)
                {
                    // RefillTree is set so the tree is rebuilt and contains the newly imported
                    // page before it is selected.
                    MainTreeGotoController.Goto(new GotoSelectInfo() { PageID = importedPage.ID, RefillTree = true });
                }
                return ok;
            }

            else
            {
                return new PageRestoreResult() { Success = false, Message = "Die Seite konnte nicht wiederhergestellt werden, weil sie nicht mehr vorhanden ist." };
            }
        }

        /// <summary>
        /// A paragraph needs its page, its area name and the container that held it; a miss on any
        /// one of them gives a failed result.
        /// </summary>
        private ParagraphRestoreResult TryRestoreParagraph(RecyclerDeletedItemModel deletedItem)
        {
            if (deletedItem != null)
            {
                // Elternobjekte von gelöschter Reihe ermitteln
                WebPage page = project.PageManager.GetPageByID(deletedItem.ParentPageID);
                string areaName = deletedItem.ParentAreaName;
                // The container is looked up by ID across the project, not within the page, and is
                // then passed to the import together with the page and area.
                WebContainer container = project.ContainerManager.GetContainerByID(deletedItem.ParentContainerID);

                // Prüfen, ob Elternobjekte vorhanden sind

                if (page == null || string.IsNullOrEmpty(areaName) || container == null)
                {
                    // Seite nicht vorhanden - Wiederherstellung abbrechen, aber diesen Umstand verkünden
                    ParagraphRestoreResult fail = new ParagraphRestoreResult() { Success = false, Message = "Die Reihe konnte nicht wiederhergestellt werden, weil ein übergeordnetes Element nicht mehr vorhanden ist.\r\n\r\nDer Artikel wurde in die Zwischenablage kopiert. Bitte fügen Sie ihn manuell ein." };
                    return fail;
                }

                RecyclerItemDeserializationController controller = new RecyclerItemDeserializationController(project);
                // The paragraph is put back into the container found above.
                WebParagraph paragraph = controller.ImportParagraph(deletedItem, page, areaName, container);
                ParagraphRestoreResult ok = new ParagraphRestoreResult() { Success = true, Goto = paragraph };

                // Falls gerade die lokale Seite angesehen wird, so wird die Bearbeitungsansicht neu aufgebaut
                int? currentPageSelected = MainHost.Instance.ApplicationContext?.MainForm.Context.PagesAndPreview.TreeSelectionInformation?.Page?.ID;
                // The current page view is rebuilt only if the restored paragraph belongs to the
                // page selected in the tree.
                if (currentPageSelected == page.ID)
                {
                    // Frischer Build des Projektes
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                }

                return ok;
            }

            else
            {
                // A null item ends in a failed result without any lookup.
                return new ParagraphRestoreResult() { Success = false, Message = "Der Artikel konnte nicht wiederhergestellt werden, weil er nicht mehr vorhanden ist." };
            }
        }
    }
}
