using System.ComponentModel;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.CommonInterfaces;

public static class BackgroundWorkerExtensions
{
	/// <summary>
	/// A Cancelable that says cancel once the worker's cancellation is pending, for the long
	/// operations the worker runs.
	/// </summary>
	public static Cancelable GetCancelable(this BackgroundWorker worker) =>
		new(_ => worker.CancellationPending ? CancelMode.Cancel : CancelMode.Continue);
}
