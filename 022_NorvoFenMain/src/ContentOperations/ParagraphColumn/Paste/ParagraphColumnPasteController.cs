/*
 * Pastes paragraph columns from the producer clipboard onto a target page of the current project.
 * It does this in one of three ways: restoring a column from the recycler, copying or symlinking
 * the source columns, or moving them. Each way translates the add information and checks that the
 * articles may be pasted. It then inserts through the base class, removes empty containers,
 * paragraphs and columns on the target page, and updates possible symlinks of the added item.
 * Restoring and moving also clear the system clipboard.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.Main.ContentOperations.ArticleGroup.Add;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Article.Paste;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Paste
  {
  /// <summary>
  /// Enthält den Code für das Einfügen von einem oder mehreren <see cref="WebParagraphColumn"/> aus der Zwischenablage.
  /// </summary>
  internal sealed class ParagraphColumnPasteController : ParagraphColumnAddDiscreteBaseController
    {
    /// <summary>
    /// The destination is always the project currently open in the host.
    /// </summary>
    private static WebProject destinationWebProject => MainHost.Instance.Project;

    public ParagraphColumnPasteController(IUpdateUI owner)
      {
      }
    
    /// <summary>
    /// Fügt die Spalten vom Typ <see cref="WebParagraphColumn"/> aus der Zwischenablage ein.
    /// </summary>
    /// <param name="addInformation"></param>
    /// <returns><c>true</c>, wenn eingefügt wurde, andernfalls <c>false</c>.</returns>
    public bool PasteParagraphColumn(ParagraphColumnAddInformation addInformation)
      {
      // Every paste path runs under the edit-article check for the target page.
      using (destinationWebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
        {
        var model = ProducerClipboard.GetParagraphColumnsFromClipboard();
        // If the clipboard holds no column data, the method returns false.
        if (model != null)
          {
          // The symlink update below receives this clone of the store settings.
          StoreInformation storeInformation = StoreInformation.All.Clone();
          using (var pipc = new ProducerClipboardIpcController(model))
            {
            // The IPC controller supplies the project that the clipboard IDs are looked up in.
            var sourceWebProject = pipc.WebProject;

            if (model.IsFromRecycler)
              {
              // Beim Papierkorb hat das keine Relevanz, da OOTB Paragraf-Spalten nur bei der Wurzel sind:
              addInformation.AsSymlink = false;

              var deserializeController = new RecyclerItemDeserializationController(destinationWebProject);
              // The deleted item is located by the folder path stored in the clipboard model.
              var recyclerItem = new RecyclerController(destinationWebProject).GetDeletedItem(new System.IO.DirectoryInfo(model.RecyclerFolderPath));

              // Artikel laden:
              var articlesOfFirstColumn = deserializeController.PeekColumnArticleModels(recyclerItem);

              ArticleGroupAddController.TranslateAddInformation(addInformation);
              // Only the articles of the first column in the recycler item are checked before
              // import.
              ArticlePasteController.CheckThrowCanPasteArticles(articlesOfFirstColumn, addInformation.Page, addInformation.AreaName);

              var selectedArticleGroup = deserializeController.ImportColumn(recyclerItem, addInformation.Page, addInformation.AreaName, null);
              // The single restored column is wrapped in an array so it can be passed to Insert.
              var addedParagraphColumns = new[] { selectedArticleGroup };
              
              WebEntityBase addedItem = Insert(addedParagraphColumns, addInformation);

              System.Windows.Forms.Clipboard.Clear();
              // After insertion, the clipboard is cleared and the recycler item is deleted, so the
              // restored item is not offered again.
              new RecyclerController(destinationWebProject).DeleteDeletedItem(recyclerItem);

              ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);

              new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)addedItem);
              return true;
              }
            else
              {
              // Each ID is resolved in the source project, one column per ID.
              List<WebParagraphColumn> srcParagraphColumns = (from id in model.ElementIDs
                                                              select sourceWebProject.ParagraphColumnManager.GetParagraphColumnByID(id)).ToList();
              
              ArticleGroupAddController.TranslateAddInformation(addInformation);
              ArticlePasteController.CheckThrowCanPasteArticles(srcParagraphColumns, addInformation.Page, addInformation.AreaName);

              WebEntityBase addedItem;
              // New copies are made when the clipboard model is a copy or a symlink is wanted.
              // Otherwise the original columns themselves are inserted, which moves them.
              if (pipc.IsCopy(model) || addInformation.AsSymlink)
                {
                var copiedParagraphColumns = srcParagraphColumns.Select(p => ParagraphColumnCloneController.CopyParagraphColumnToPage(p, addInformation.Page, StoreInformation.All, addInformation.AsSymlink)).ToList();
                addedItem = Insert(copiedParagraphColumns, addInformation);
                }
              else
                {
                // The source page is read before Insert, so it still names the page the columns
                // came from. It is null when the list is empty.
                WebPage fromPage = srcParagraphColumns.FirstOrDefault()?.Page;
                addedItem = Insert(srcParagraphColumns, addInformation);
                ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(fromPage);
                // Clearing the clipboard after a move stops the same columns from being moved
                // again by a second paste.
                System.Windows.Forms.Clipboard.Clear();
                }

              // Both the move path and the copy path clean up the destination page afterwards.
              ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(addInformation.Page);
              
              new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(storeInformation, (ISymlinkableEntity)addedItem);
              return true;
              }
            }
          }

        // Reached only when the clipboard held no paragraph column data.
        return false;
        }
      }
    }
  }
