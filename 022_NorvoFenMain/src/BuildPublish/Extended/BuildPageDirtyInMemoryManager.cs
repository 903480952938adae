/*
 * Holds page build selection state in memory: the IDs of dirty pages and of pages to build, seeded
 * at construction from the page manager's active pages. It also holds project folder IDs, which
 * are used to exclude folders. The Mark methods change these sets only for positive IDs that are
 * not folders, and they raise IsModified. ReflectDirtyStatesToDB writes the dirty set to the Page
 * table's BuildState and PreviewBuildState columns and then clears the flag. The to-build set is
 * never written to the database.
 */
#nullable enable

using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Types;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Objects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.BuildPublish.Extended;

public class BuildPageDirtyInMemoryManager : BaseInMemoryManager<RenderFileOperationJobInfo>, IModifyAware
{
   #region Members

   private readonly HashSet<int> _allAvailablePageIDs = new();
   private readonly HashSet<int> _allDirtyPageIDs = new();
   private readonly HashSet<int> _allPageIDsToBuild = new();
   /// <summary>
   /// Folder IDs of active, visible folders. isAllowedPageID rejects these, so folders are never
   /// marked.
   /// </summary>
   private readonly IntCollection _allProjectFolderIDs;

   #endregion

   public BuildPageDirtyInMemoryManager()
   {
      var pageManager = MainHost.Instance.Project.PageManager;

      _allAvailablePageIDs.UnionWith(pageManager.GetAllPageIDsDeep(PageActiveMode.SeekActive, PageDirtyMode.SeekAll, StoreInformation.All));
      var allDirtyPageIDs = pageManager.GetAllPageIDsDeep(PageActiveMode.SeekActive, PageDirtyMode.SeekDirtyOnly, StoreInformation.All);
      _allDirtyPageIDs.UnionWith(allDirtyPageIDs);
      // Every page that is dirty at load time starts out selected for building.
      _allPageIDsToBuild.UnionWith(allDirtyPageIDs);
      _allProjectFolderIDs = pageManager.GetAllProjectFolderIDs(PageActiveMode.SeekActive, PageVisibleMode.SeekVisible).ToIntCollection();

      // The initial load from the page manager does not count as a change.
      IsModified = false;
   }

   #region Properties

   public IntCollection AllDirtyPageIDs => new IntCollection(_allDirtyPageIDs);

   /// <summary>
   /// Um die Auswahl in <see cref="PageBuildPublishViewModel.InitializeSelection()"/> zu verwenden.
   /// </summary>
   public UniqueIntCollection AllPageIDsToBuild
   {
      get
      {
         return new UniqueIntCollection(_allPageIDsToBuild);
      }
      // Replaces the selection without checking isAllowedPageID and without raising IsModified.
      set
      {
         _allPageIDsToBuild.Clear();
         _allPageIDsToBuild.UnionWith(value);
      }
   }

   public int AllPageIDsToBuildCount => _allPageIDsToBuild.Count;

   #endregion

   #region IModifyAware Member

   public bool IsModified { get; set; }

   /// <summary>
   /// With no dirty pages, every page is reset to Unknown in one update. Otherwise the dirty IDs
   /// are joined, for example {3, 7} gives "3,7", those pages are set to Dirty and every other page
   /// to Unknown. The table then matches the in-memory dirty set.
   /// </summary>
   public void ReflectDirtyStatesToDB()
   {
      if (IsModified)
      {
         if (_allDirtyPageIDs.Count <= 0)
         {
            MainHost.Instance.Project.DataQuerier?.ExecuteNonQuery($@"UPDATE [Page] 
                            SET [BuildState]={(int)PageBuildState.Unknown}, [PreviewBuildState]={(int)PageBuildState.Unknown}", 
                     new NorvoFen.Data.Caching.DataCacheInformation("Page"));
            LogCentral.Current["WebDep"].Info("[WebDep] Setze und speichere bei alle Seiten den Build-Status auf „{0}“ wegen „{1}“ [A].",
               PageBuildState.Unknown, "ReflectDirtyStatesToDB");
         }
         else
         {
            var where = string.Empty;
            foreach (var pageID in _allDirtyPageIDs)
            {
               where += pageID.ToString(CultureInfo.InvariantCulture);
               where += ",";
            }
            where = where.Trim(',');
            MainHost.Instance.Project.DataQuerier?.ExecuteNonQuery($@"UPDATE [Page] 
                            SET [BuildState]={(int)PageBuildState.Dirty}, [PreviewBuildState]={(int)PageBuildState.Dirty} 
                            WHERE [ID] IN ({where})",
               new NorvoFen.Data.Caching.DataCacheInformation("Page"));
            LogCentral.Current["WebDep"].Info("[WebDep] Setze und speichere bei folgenden Seiten den Build-Status auf „{1}“ wegen „{2}“ [B]: IDs in {0}",
               where, PageBuildState.Dirty, "ReflectDirtyStatesToDB");

            MainHost.Instance.Project.DataQuerier?.ExecuteNonQuery($@"UPDATE [Page] 
                            SET [BuildState]={(int)PageBuildState.Unknown}, [PreviewBuildState]={(int)PageBuildState.Unknown} 
                            WHERE ([ID] NOT IN ({where}))",
               new NorvoFen.Data.Caching.DataCacheInformation("Page"));
            LogCentral.Current["WebDep"].Info("[WebDep] Setze und speichere bei folgenden Seiten den Build-Status auf „{1}“ wegen „{2}“ [C]: IDs NOT in {0}",
               where, PageBuildState.Unknown, "ReflectDirtyStatesToDB");
         }
         IsModified = false;
      }
   }

   public override RenderFileOperationJobInfo? GetJobByID(long jobID)
   {
      throw new System.NotImplementedException("Getting a render job by ID is not required for the BuildPageDirtyInMemoryManager.");
   }

   #endregion

   #region Methods

   public void MarkPageAsDirty(int pageID)
   {
      // be sure to mark only the allowed pages - rest are only folders
      if (isAllowedPageID(pageID))
      {
         _allDirtyPageIDs.Add(pageID);
         _allPageIDsToBuild.Add(pageID);
         IsModified = true;
      }
   }

   /// <summary>
   /// Cleaning a page also removes it from the build selection, mirroring MarkPageAsDirty.
   /// </summary>
   public void MarkPageAsClean(int pageID)
   {
      // be sure to mark only the allowed pages - rest are only folders
      if (isAllowedPageID(pageID))
      {
         _allDirtyPageIDs.Remove(pageID);
         _allPageIDsToBuild.Remove(pageID);
         IsModified = true;
      }
   }

   /// <summary>
   /// Adds the page to the build selection only. Its dirty state, and therefore what
   /// ReflectDirtyStatesToDB writes, stays unchanged.
   /// </summary>
   public void MarkPageAsToBuild(int pageID)
   {
      if (isAllowedPageID(pageID))
      {
         _allPageIDsToBuild.Add(pageID);
         IsModified = true;
      }
   }

   public void MarkPageAsNotToBuild(int pageID)
   {
      if (isAllowedPageID(pageID))
      {
         _allPageIDsToBuild.Remove(pageID);
         IsModified = true;
      }
   }

   #endregion

   #region Private Methods

   /// <summary>
   /// Example: 0 or -4 is rejected, and so is 12 when 12 is a project folder ID. Any other positive
   /// ID passes, even one that is not among the loaded pages.
   /// </summary>
   private bool isAllowedPageID(int pageID)
   {
      return (pageID > 0) && (!_allProjectFolderIDs.Contains(pageID));
   }

   #endregion
}
