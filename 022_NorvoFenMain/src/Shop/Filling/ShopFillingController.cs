/*
 * Fills a shop from a fixed boilerplate folder below the shop files folder. It first replaces the
 * local shop database with the boilerplate's shop.db, keeping a backup of any existing one, and
 * activates the shop. When the boilerplate's content.xml exists, it imports image assets, file
 * assets and pages from it, then activates again. Finally it stores the caller's e-mail address in
 * the shop settings. Every helper resolves the same source folder through getSourceBaseFolderPath,
 * so all inputs come from one place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModelExtensions;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.Main.BuildPublish.GuiBinding;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Export.Excel;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Navigation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Shop.LocalStorage;
using NorvoFen.CommonInterfaces;
using MoreLinq;

namespace NorvoFen.Main.Shop.Filling
{
  public static class ShopFillingController
  {
    #region Methods

    public static ShopFillingResult Fill(ShopFillingInformation information)
    {
      ShopFillingResult result = new ShopFillingResult();

      // The database is copied first, so every later step of this method runs with the boilerplate
      // database already in place.
      doCopyShopDB(information);

      ShopSimpleActivatorOrDeactivator activator = new ShopSimpleActivatorOrDeactivator(information.Context);
      activator.ActivateOrDeactivate(true);

      // content.xml is optional: without it no assets or pages are imported, but activation and
      // the e-mail setting still happen.
      FileInfo fileInfo = getSourceBaseFolderPath(information).CombineFile("content.xml");

      if (fileInfo.Exists)
      {
        XmlDocument doc = new XmlDocument();
        doc.Load(fileInfo.FullName);

        // The container is ensured on the loaded document before either import reads the
        // articleGroup element; assets are imported before pages.
        ArticleGroupContainerEnsurer.EnsureContainer(doc);

        doImportAssets(information, doc);
        doImportPages(information, doc);
      }

      activator.ActivateOrDeactivate(true);

      // Settings are read after the imports, and only the e-mail address is changed on the core
      // model before it is stored back through a fresh controller.
      var settings = new ShopSettingsController(information.Context).GetSettings();
      settings.CoreModel.EMailAddress = information.EMail;

      ShopStoreHelper.ProtectStore(() => { new ShopSettingsController(information.Context).Store(settings.CoreModel); });

      return result;
    }

    /// <summary>
    /// Reads the imageAssets/image and fileAssets/file nodes under the document's top-level
    /// articleGroup element and loads each one with the boilerplate media folder as its file
    /// source. The converted assets are then stored in the project. A missing articleGroup element
    /// leaves both lists null, so their store steps are skipped.
    /// </summary>
    private static void doImportAssets(ShopFillingInformation information, XmlDocument doc)
    {
      var imageAssetNodeList = doc.SelectSingleNode("articleGroup")?.SelectNodes("imageAssets/image");
      var imageAssetList = imageAssetNodeList?.Cast<XmlNode>().Select(n =>
      {
        ImageAssetLoaderInformation helper = new()
        {
          MediaFolderPath = getSourceBaseFolderPath(information).CombineDirectory("media")
        };
        return ImageAssetLoader.LoadImageAsset(n, helper);
      }).ToArray();

      var fileAssetNodeList = doc.SelectSingleNode("articleGroup")?.SelectNodes("fileAssets/file");
      var fileAssetList = fileAssetNodeList?.Cast<XmlNode>().Select(n =>
      {
        FileAssetLoaderInformation helper = new()
        {
          MediaFolderPath = getSourceBaseFolderPath(information).CombineDirectory("media")
        };
        return FileAssetLoader.LoadFileAsset(n, helper);
      }).ToArray();

      // Both arrays are fully built before either store loop runs, so an exception while loading
      // any image or file asset stops the method before anything is stored.
      imageAssetList?.ForEach(m => m.ToImageAsset(information.Context.Project).Store());

      fileAssetList?.ForEach(m => m.ToFileAsset(information.Context.Project).Store());
    }

    private static void doImportPages(ShopFillingInformation information, XmlDocument doc)
    {
      // Pages come from the same articleGroup element; if it is missing, null is handed to the
      // import.
      var articleGroupNode = doc.SelectSingleNode("articleGroup");

      BranchContentImportController.ImportPagesOnly(information.Context.Project, articleGroupNode);
    }

    private static DirectoryInfo getSourceBaseFolderPath(ShopFillingInformation information)
    {
      // The path is rebuilt on each call as BoilerPlate/NewShop under the project's shop files
      // folder.
      DirectoryInfo sourceFolder = information.Context.Project.Context.GlobalFolderEnvironment
        .FolderStorageManager.ShopFilesFolder.CombineDirectory("BoilerPlate", "NewShop");

      return sourceFolder;
    }

    /// <summary>
    /// Copies the boilerplate shop.db over the project's local shop database, but only if the
    /// boilerplate file exists; otherwise nothing changes.
    /// </summary>
    private static void doCopyShopDB(ShopFillingInformation information)
    {
      // 4) Kopiere shopDB
      // Nehme die Datei aus dem Verzeichnis Templates
      DirectoryInfo sourceFolder = getSourceBaseFolderPath(information);
      FileInfo dbFileInfo = sourceFolder.CombineFile("shop.db");

      if (dbFileInfo != null && dbFileInfo.Exists) {
        // Binde die Datei im Ziel-Verzeichnis im /app_data ein.
        ShopConnectionPoolGuard.CloseAll();
        // Shop connections were closed just before this, so the existing database file can be
        // copied and then overwritten.
        FileInfo localDbTargetPath = new ShopLocalStorageController(information.Context).GetDbFilePath();

        if (localDbTargetPath != null && localDbTargetPath.SafeExists()) {
          FileInfo backupFileInfo = new FileInfo(localDbTargetPath.FullName);
          // The extension is replaced with the current tick count plus a backup suffix. For
          // example, X.db becomes X.<ticks>.backup.db, so repeated fills each leave a separate
          // backup.
          backupFileInfo = backupFileInfo.ChangeExtension($".{DateTime.Now.Ticks}.backup.db");
          LogAndTraceHelper.LogInfo($"Sichere vorhandene Shop-DB von „{localDbTargetPath}“ nach „{backupFileInfo}“.");

          localDbTargetPath.CopyTo(backupFileInfo, true);
        }

        LogAndTraceHelper.LogInfo($"Kopiere Shop-DB von „{dbFileInfo}“ nach „{localDbTargetPath}“.");
        // The target directory is created if needed; the copy then overwrites any existing
        // database file.
        localDbTargetPath.Directory.CheckCreate();
        dbFileInfo.CopyTo(localDbTargetPath, true);
      }
    }

    #endregion
  }
}
