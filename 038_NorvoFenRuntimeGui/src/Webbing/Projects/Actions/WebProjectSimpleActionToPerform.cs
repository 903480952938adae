using System;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Actions;

/// <summary>
/// One action on a web project, in up to three steps: a step on the UI thread before (it may stop
/// the action), a step in the background (run under a progress window) and a step on the UI
/// thread after. Each step gets what the steps before it returned. Any step may be null.
/// </summary>
public class WebProjectSimpleActionToPerform
{
	private readonly Func<ForegroundThreadBeforeActionResult> _foregroundBefore;
	private readonly Func<ForegroundThreadBeforeActionResult, WebProject, Cancelable, BackgroundThreadActionResult> _background;
	private readonly Action<ForegroundThreadBeforeActionResult, BackgroundThreadActionResult, WebProject> _foregroundAfter;

	public WebProjectSimpleActionToPerform(
		WebProject project,
		string name,
		string description,
		Func<ForegroundThreadBeforeActionResult> foregroundBeforeAction,
		Func<ForegroundThreadBeforeActionResult, WebProject, Cancelable, BackgroundThreadActionResult> backgroundAction = null,
		Action<ForegroundThreadBeforeActionResult, BackgroundThreadActionResult, WebProject> foregroundAfterAction = null,
		bool needConfirm = false,
		bool showProgress = true)
	{
		Project = project;
		Name = name;
		Description = description;
		_foregroundBefore = foregroundBeforeAction;
		_background = backgroundAction;
		_foregroundAfter = foregroundAfterAction;
		NeedConfirm = needConfirm;
		ShowProgress = showProgress;
	}

	public WebProject Project { get; }

	public string Name { get; }

	public string Description { get; }

	/// <summary>
	/// Whether the user is asked before the action runs.
	/// </summary>
	public bool NeedConfirm { get; }

	/// <summary>
	/// Whether a progress window is shown while the background step runs.
	/// </summary>
	public bool ShowProgress { get; }

	public BackgroundWorkerLongProgressCancellationMode CancellationMode { get; set; } = BackgroundWorkerLongProgressCancellationMode.CancelSynchronousTaskDialog;

	public bool HasBackgroundAction => _background != null;

	/// <summary>
	/// Null until the foreground step ran, and when there is none.
	/// </summary>
	public ForegroundThreadBeforeActionResult ForegroundBeforeResult { get; private set; }

	public BackgroundThreadActionResult BackgroundResult { get; private set; }

	public void ExecuteForegroundBeforeAction()
	{
		ForegroundBeforeResult = _foregroundBefore?.Invoke();
	}

	public void ExecuteBackgroundAction(Cancelable cancelable)
	{
		BackgroundResult = _background?.Invoke(ForegroundBeforeResult ?? new ForegroundThreadBeforeActionResult(), Project, cancelable);
	}

	public void ExecuteForegroundAfterAction()
	{
		_foregroundAfter?.Invoke(ForegroundBeforeResult ?? new ForegroundThreadBeforeActionResult(), BackgroundResult ?? new BackgroundThreadActionResult(), Project);
	}
}
