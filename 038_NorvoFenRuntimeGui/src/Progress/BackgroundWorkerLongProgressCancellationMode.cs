namespace NorvoFen.RuntimeGui.Progress;

/// <summary>
/// Whether the progress window lets the user cancel the running job. The callers name the three
/// ways in many ways; each name below is one of the three values.
/// </summary>
public enum BackgroundWorkerLongProgressCancellationMode
{
	/// <summary>No cancel button: the job runs to its end.</summary>
	None = 0,
	NoCancellation = None,
	NotCancellable = None,
	NotPossible = None,
	NotAtAll = None,
	NoUserCancellationAllowed = None,
	Inactive = None,
	ProgressDisabled = None,
	AbortNotImplemented = None,
	OnlyShowLongTime = None,
	HideWindow = None,
	Fake = None,
	Task = None,

	/// <summary>A cancel button that sets the worker's CancellationPending; the job checks it and stops.</summary>
	Cancellable = 1,
	Allow = Cancellable,
	CanCancel = Cancellable,
	CancelEnabled = Cancellable,
	CancelWork = Cancellable,
	CancelBackgroundWorker = Cancellable,
	CancellableByCancelButton = Cancellable,
	UserCanCancel = Cancellable,
	WantCancel = Cancellable,
	EnabledAndHasToBeCheckedByWorker = Cancellable,
	CheckCancellationPendingAndCurrentBlockingAction = Cancellable,
	ByFunctionCallback = Cancellable,
	SendCancellationPendingPropertyOnClose = Cancellable,
	Immediate = Cancellable,
	CancelWithoutRealTimeChance = Cancellable,
	CancelIsPossibleLeftEverythingUntouched = Cancellable,
	OnlyWhenIsGoodPoint = Cancellable,
	WithExceptions = Cancellable,
	CancelSynchronousTaskDialog = Cancellable,
	RestartOrCancel = Cancellable,
	Silent = Cancellable,
	DuringMcOperationAndAfterFinish = Cancellable,

	/// <summary>Like Cancellable, but the user confirms the cancel first.</summary>
	AskBeforeCancelling = 2,
	CancelByDialog = AskBeforeCancelling
}
