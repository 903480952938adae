/*
 * Build parameters for scheduler runs, passed unchanged to the BuildParameterInfo base
 * constructor.
 */
namespace NorvoFen.Scheduler.App
{
  using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
  using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
  using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

  using Zeta.VoyagerLibrary.Core.Common.IO;

  using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
  using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;

  internal class SchedulerBuildParameterInfo : BuildParameterInfo
  {
    public SchedulerBuildParameterInfo(WebProject webProject, StoreInformation storeInformation, bool isRebuild, IRenderingInputOutputContexts? inputOutputContexts = null)
      : base(webProject, storeInformation, isRebuild, inputOutputContexts)
    {
    }

    /// <summary>
    /// The asynchronous visibility hook just calls DoCheckAndSetVisibilities directly, so the check
    /// has finished before this method returns.
    /// </summary>
    protected override void DoAsyncCheckAndSetVisibilities(WebDependencyManager mgr, CheckAndSetVisibilityMode visibilityMode)
    {
      DoCheckAndSetVisibilities(mgr, visibilityMode);
    }
  }
}
