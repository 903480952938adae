/*
 * Build parameters for TaskBarBuddy that pass every constructor argument unchanged to
 * BuildParameterInfo. The only behaviour they add is the override of the asynchronous visibility
 * hook, which forwards to DoCheckAndSetVisibilities.
 */
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.TaskBarBuddy.App;

internal sealed class TaskBarBuddyBuildParameterInfo : BuildParameterInfo
{
    //---------------------------------------------------------
    //
    // Constructors
    //
    //---------------------------------------------------------



    public TaskBarBuddyBuildParameterInfo(WebProject webProject, StoreInformation storeInformation, bool isRebuild, IRenderingInputOutputContexts? inputOutputContexts = null)
        : base(webProject, storeInformation, isRebuild, inputOutputContexts)
    {
    }



    //---------------------------------------------------------
    //
    // Protected methods
    //
    //---------------------------------------------------------



    protected override void DoAsyncCheckAndSetVisibilities(WebDependencyManager mgr, CheckAndSetVisibilityMode visibilityMode)
    {
        // Nothing is scheduled or awaited here. The call runs directly on the caller's thread with
        // the same manager and mode, and returns when it does.
        DoCheckAndSetVisibilities(mgr, visibilityMode);
    }
}
