#nullable enable

using System.Collections.Generic;

using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.BuildPublish.Extended;

public partial class BuildJobDirtyInMemoryManager
{
   /// <summary>
   /// With <paramref name="wantPrefill"/> the pending jobs of the output (<see cref="RenderFileOperationManager"/>)
   /// are loaded; each starts dirty. Loading is not a user change, so the manager starts unmodified.
   /// </summary>
   public BuildJobDirtyInMemoryManager(bool wantPrefill, StoreInformation? storeInformation)
   {
      _allDirtyJobIDs = new HashSet<long>();
      _allInitialDirtyJobIDs = new HashSet<long>();
      _centralJobDictionary = new DictionaryEx<long, RenderFileOperationJobInfo>();
      _allJobIDsToCopy = new HashSet<long>();

      if (wantPrefill && storeInformation != null)
      {
         _fileOperationManager = new RenderFileOperationManager(MainHost.Instance.Project, storeInformation);
         foreach (var job in _fileOperationManager.GetAllDirtyJobsForGui())
         {
            AddJob(job);
            _allDirtyJobIDs.Add(job.ID);
            _allInitialDirtyJobIDs.Add(job.ID);
         }
      }

      _isModified = false;
   }
}
