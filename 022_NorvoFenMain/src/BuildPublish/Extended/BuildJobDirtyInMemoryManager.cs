/*
 * Tracks render file-operation jobs in memory, keyed by job ID, together with two ID sets: jobs
 * marked dirty and jobs selected for copying. The type-based methods scan the job dictionary or
 * one of these sets and filter by OriginalType or OriginalID. Every method that changes a set
 * raises the modified flag. ReflectDirtyStatesToDB writes the dirty set to the
 * RenderFileOperationJob table only while that flag is set, and then clears it. Dispose releases
 * the file operation manager once.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NorvoFen.Data.Caching;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Objects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.BuildPublish.Extended;

public partial class BuildJobDirtyInMemoryManager : BaseInMemoryManager<RenderFileOperationJobInfo>, IModifyAware, IDisposable
{
   #region Members

   /// <summary>
   /// IDs of jobs marked dirty. ReflectDirtyStatesToDB keeps these rows and deletes the other
   /// Unknown or Image rows.
   /// </summary>
   private readonly HashSet<long> _allDirtyJobIDs;
   private readonly HashSet<long> _allInitialDirtyJobIDs;
   /// <summary>
   /// Shared job lookup by ID. The ID sets hold only keys, and the type checks resolve those keys
   /// against this dictionary.
   /// </summary>
   private readonly DictionaryEx<long, RenderFileOperationJobInfo> _centralJobDictionary;
   /// <summary>
   /// MarkJobAsToCopy adds any ID without checking the dictionary, so this set may hold IDs that
   /// have no stored job.
   /// </summary>
   private readonly HashSet<long> _allJobIDsToCopy;
   /// <summary>
   /// Set to null after disposal, so a second Dispose call does nothing and ReflectDirtyStatesToDB
   /// skips the cache clear.
   /// </summary>
   private RenderFileOperationManager? _fileOperationManager;
   private bool _isModified;

   #endregion


   #region Properties

   [Browsable(false)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public int AllJobsToCopyCount => _allJobIDsToCopy.Count;

   /// <summary>
   /// Um die Auswahl in <see cref="PageBuildPublishViewModel.InitializeSelection()"/> zu verwenden.
   /// </summary>
   [Browsable(false)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public List<RenderFileOperationJobInfo> AllJobsToCopy
   {
      get
      {
         return _centralJobDictionary.GetValueListByKeys(_allJobIDsToCopy).ToList();
      }
      // Replaces the selection. Jobs not yet known are added to the dictionary, but a job whose ID
      // is already stored does not replace the stored instance. An empty list clears the selection
      // without raising the modified flag, because only MarkJobAsToCopy sets it.
      set
      {
         _allJobIDsToCopy.Clear();
         value.ForEach(job =>
         {
            if (!_centralJobDictionary.ContainsKey(job.ID))
            {
               _centralJobDictionary[job.ID] = job;
            }
            MarkJobAsToCopy(job.ID);
         });
      }
   }

   [Browsable(false)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public LongCollection AllJobIDsToCopy => new(_allJobIDsToCopy);

   [Browsable(false)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public ICollection<long> AllNonRelatedDirtyJobIDs => GetNonRelatedJobIDs(_allDirtyJobIDs);

   /// <summary>
   /// Returns the field itself, so a caller that changes it changes the dirty state without raising
   /// the modified flag.
   /// </summary>
   [Browsable(false)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public ICollection<long> AllDirtyJobIDs => _allDirtyJobIDs;

   #endregion

   #region IDisposable Member

   public void Dispose()
   {
      if (_fileOperationManager != null)
      {
         _fileOperationManager!.Dispose();
         _fileOperationManager = null;
      }
   }

   #endregion

   #region IModifyAware Member

   public bool IsModified
   {
      get
      {
         return _isModified;
      }
      set
      {
         _isModified = value;
      }
   }

   /// <summary>
   /// With nothing dirty, only the file operation manager's File, Image and Media cache is cleared
   /// and no rows are deleted. Otherwise, dirty jobs that are still empty are stored first so they
   /// carry a database ID, and IDs of zero or below are left out. Example: dirty {5, -3}, where job
   /// -3 is empty and gets ID 12 on Store, gives "5,12". Every Unknown or Image row with another ID
   /// is then deleted.
   /// </summary>
   public void ReflectDirtyStatesToDB()
   {
      if (_isModified)
      {
         if (_allDirtyJobIDs.Count <= 0)
         {
            _fileOperationManager?.ClearCache(FileOperationOriginalType.File, FileOperationOriginalType.Image, FileOperationOriginalType.Media);
         }
         else
         {
            // first: reset original IDs from table "RenderFileOperationJob"
            var where = string.Empty;
            foreach (var id in _allDirtyJobIDs)
            {
               var realID = id;
               if (_centralJobDictionary.TryGetValue(realID, out var fileOperationJob))
               {
                  if (fileOperationJob.IsEmpty)
                  {
                     // save
                     fileOperationJob.Store();
                     realID = fileOperationJob.ID;
                  }
               }
               if (realID > 0)
               {
                  where += realID.ToString(CultureInfo.InvariantCulture);
                  where += ",";
               }
            }
            where = where.Trim(',');
            MainHost.Instance.Project.DataQuerier?.ExecuteNonQuery(
               @$"DELETE
                                FROM [RenderFileOperationJob] 
                                WHERE ([ID] NOT IN ({where})) 
                                AND ([Type]={(int)FileOperationOriginalType.Unknown} 
                                OR [Type]={(int)FileOperationOriginalType.Image})",
               new DataCacheInformation("RenderFileOperationJob"));
         }
         // An exception from the query skips this reset, so the flag stays set.
         _isModified = false;
      }
   }

   /// <summary>
   /// A conflict with an entry under the same ID is settled by the incoming job's ID. A negative ID
   /// calls GenerateTemporaryID on the incoming job. An ID of zero or above with a different
   /// OriginalID or OriginalType throws. The job is then stored under its current ID, overwriting
   /// any entry with that key.
   /// </summary>
   private void AddJob(RenderFileOperationJobInfo job)
   {
      if (_centralJobDictionary.ContainsKey(job.ID))
      {
         var storedJob = _centralJobDictionary[job.ID];
         if (job.OriginalID != storedJob?.OriginalID)
         {
            if (job.ID < 0)
            {
               job.GenerateTemporaryID();
            }
            else
            {
               throw new ZpMainException($"Original-Job-ID {job.OriginalID} entspricht nicht der erwarteten ID {storedJob?.OriginalID}.");
            }
         }
         if (job.OriginalType != storedJob?.OriginalType)
         {
            if (job.ID < 0)
            {
               job.GenerateTemporaryID();
            }
            else
            {
               throw new ZpMainException($"Original-Job-Typ „{job.OriginalType}“ entspricht nicht dem erwarteten Typ „{storedJob?.OriginalType}“.");
            }
         }
      }
      _centralJobDictionary[job.ID] = job;
      _isModified = true;
   }

   public override RenderFileOperationJobInfo? GetJobByID(long jobID)
   {
      if (!_centralJobDictionary.TryGetValue(jobID, out var job))
      {
         return null;
      }
      return job;
   }

   /// <summary>
   /// Null or empty input is returned as is. Otherwise IDs keep their input order, and each one is
   /// skipped when ContainsListRelatedJob reports a match among the IDs already kept.
   /// </summary>
   public ICollection<long> GetNonRelatedJobIDs(ICollection<long> jobIDs)
   {
      if (jobIDs == null || jobIDs.Count <= 0)
      {
         return jobIDs;
      }
      var result = new List<long>();
      foreach (var job in jobIDs)
      {
         if (!ContainsListRelatedJob(result, job))
         {
            result.Add(job);
         }
      }
      return result;
   }

   /// <summary>
   /// An unknown ID returns -1 cast to the enum, so callers must compare against that value rather
   /// than expect a named type.
   /// </summary>
   public FileOperationOriginalType GetJobOriginalType(long jobID)
   {
      if (!_centralJobDictionary.TryGetValue(jobID, out var job))
      {
         return (FileOperationOriginalType)(-1);
      }
      return job.OriginalType;
   }

   public void MarkJobAsToCopy(long jobID)
   {
      _allJobIDsToCopy.Add(jobID);
      _isModified = true;
   }

   public void MarkJobAsNotToCopy(long jobID)
   {
      _allJobIDsToCopy.Remove(jobID);
      _isModified = true;
   }

   /// <summary>
   /// Adds every Image job whose OriginalID equals an asset's ID to the copy set. Because result
   /// accumulates over all assets, the throw fires only when neither the current asset nor any
   /// earlier one matched: for assets [A, B] where only A matches, nothing is thrown. Jobs added
   /// before a throw stay selected, and the modified flag is not raised.
   /// </summary>
   public ICollection<long> SetCopyImageAssets(WebImageAsset[] imageAssets)
   {
      var result = new List<long>();
      foreach (var image in imageAssets)
      {
         foreach (var jobID in _centralJobDictionary.Keys)
         {
            if (_centralJobDictionary.TryGetValue(jobID, out var job)
                && job.OriginalType == FileOperationOriginalType.Image
                && job.OriginalID == image.ID)
            {
               _allJobIDsToCopy.Add(jobID);
               result.Add(jobID);
            }
         }
         if (result.Count <= 0)
         {
            throw new ZpMainException(string.Format(Resources.BuildJobDirtyInMemoryManager_SetCopyImageAssets_No_jobs_to_add_for_image_asset_with_ID___0___were_found_, image.ID));
         }
      }
      _isModified = true;
      return result;
   }

   /// <summary>
   /// Uses the same matching and cumulative check as SetCopyImageAssets, applied to File jobs.
   /// </summary>
   public ICollection<long> SetCopyFileAssets(WebFileAsset[] fileAssets)
   {
      var result = new List<long>();
      foreach (var file in fileAssets)
      {
         foreach (var jobID in _centralJobDictionary.Keys)
         {
            if (_centralJobDictionary.TryGetValue(jobID, out var job)
                && job.OriginalType == FileOperationOriginalType.File
                && job.OriginalID == file.ID)
            {
               _allJobIDsToCopy.Add(jobID);
               result.Add(jobID);
            }
         }
         if (result.Count <= 0)
         {
            throw new ZpMainException(string.Format(Resources.BuildJobDirtyInMemoryManager_SetCopyFileAssets_No_jobs_to_add_for_file_asset_with_ID___0___were_found_, file.ID));
         }
      }
      _isModified = true;
      return result;
   }

   /// <summary>
   /// Dirty jobs are also selected for copying, so this method and SetCleanAllJobs change both sets
   /// together.
   /// </summary>
   public void SetDirtyAllAssets(FileOperationOriginalType originalType)
   {
      foreach (var jobID in _centralJobDictionary.Keys)
      {
         if (_centralJobDictionary.TryGetValue(jobID, out var job)
             && job.OriginalType == originalType)
         {
            _allDirtyJobIDs.Add(jobID);
            _allJobIDsToCopy.Add(jobID);
         }
      }
      _isModified = true;
   }

   /// <summary>
   /// Only dirty jobs of originalType are removed. A job of that type that is selected for copying
   /// but not dirty stays in the copy set.
   /// </summary>
   public void SetCleanAllJobs(FileOperationOriginalType originalType)
   {
      var jobToClean = new List<long>();
      foreach (var jobID in _allDirtyJobIDs)
      {
         if (_centralJobDictionary.TryGetValue(jobID, out var job)
             && job.OriginalType == originalType)
         {
            jobToClean.Add(jobID);
         }
      }
      _allDirtyJobIDs.ExceptWith(jobToClean);
      _allJobIDsToCopy.ExceptWith(jobToClean);
      _isModified = true;
   }

   public void SetToCopyAllAssets(FileOperationOriginalType originalType)
   {
      foreach (var jobID in _centralJobDictionary.Keys)
      {
         if (_centralJobDictionary.TryGetValue(jobID, out var job)
             && job.OriginalType == originalType)
         {
            _allJobIDsToCopy.Add(jobID);
         }
      }
      _isModified = true;
   }

   public void SetNotToCopyAllAssets(FileOperationOriginalType originalType)
   {
      // IDs are collected first and removed afterwards, because the set can't be changed while it
      // is being enumerated. Only jobs of originalType are removed from the copy set.
      var jobToClean = new List<long>();
      foreach (var jobID in _allJobIDsToCopy)
      {
         if (_centralJobDictionary.TryGetValue(jobID, out var job)
             && job.OriginalType == originalType)
         {
            jobToClean.Add(jobID);
         }
      }
      _allJobIDsToCopy.ExceptWith(jobToClean);
      _isModified = true;
   }

   #endregion
}
