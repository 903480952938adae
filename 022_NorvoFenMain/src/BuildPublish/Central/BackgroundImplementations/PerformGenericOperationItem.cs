/*
 * Wraps a caller-supplied action as a queue item. RunAsync runs ActionToPerform synchronously and
 * hands it a Cancelable that answers Cancel once CancelProcessing has set the cancel flag. A new
 * GUID per instance gives each item its own content ID, and duplicates are allowed in the queue.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations.Base;

namespace NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;

internal class PerformGenericOperationItem : CommonOperationItemBase
{
    /// <summary>
    /// Holds the constructor's reason text, which is shown inside Reason.
    /// </summary>
    private string mvz;

    public PerformGenericOperationItem(string reason)
    {
        _uniqueID = Guid.NewGuid();
        mvz = reason;
    }

    public Action<Cancelable> ActionToPerform { private get; init; }

    protected override bool AllowDuplicatesInQueue => true;

    public override UIDelay AllowProgressUIDelayed => UIDelay.Short;

    public override string Reason => $"Generische Operation ('{mvz}').";

    public string CancelReason { get; private set; }

    private readonly Guid _uniqueID;
    private bool _wantCancel;

    protected override void NotifyWantCancel(string theReason)
    {
        CancelReason = theReason;
        _wantCancel = true;
    }

    protected override string GetUniqueContentID()
    {
        // Produces "perform-generic-operation-" followed by the GUID, so each instance gets its
        // own ID.
        return $"perform-generic-operation-{_uniqueID}";
    }

    protected override Task RunAsync(CancellationToken cancellationToken)
    {
        // An already cancelled token stops the item before the action runs; the base class reports
        // this as an error.
        cancellationToken.ThrowIfCancellationRequested();

        // The lambda reads _wantCancel each time it is evaluated, not when it is created, so a
        // later cancel request is still seen.
        var cancelable = new Cancelable(_ => (_wantCancel) ? CancelMode.Cancel : CancelMode.DoNothing);
        ActionToPerform?.Invoke(cancelable);

        // The action has already finished by this point, so the work runs on the caller's thread.
        return Task.CompletedTask;
    }
}
