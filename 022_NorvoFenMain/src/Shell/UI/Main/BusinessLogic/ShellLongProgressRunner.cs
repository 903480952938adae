/*
 * Runs a worker delegate on a thread-pool task and shows a loading panel only if the work outlasts
 * a delay, which defaults to two seconds. If the caller allows it, the panel's cancel action
 * signals the worker's token. A cancellation exception, or one that CancelHelper recognizes,
 * becomes WasCancelled = true; any other exception from the worker propagates to the caller.
 * RunAsync plugs in LoadingPanelShowHideGuard as the show and hide callbacks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;
public static class ShellLongProgressRunner
{
public static async Task<ShellLongProgressResult> RunAsync(
Func<CancellationToken, Task> worker,
string? text = null,
bool canCancel = false,
TimeSpan? showIfWorksLongerThan = null)
{
return await RunWithPanelAsync(
worker: worker,
showPanelAsync: LoadingPanelShowHideGuard.Show,
hidePanelAsync: LoadingPanelShowHideGuard.Hide,
text: text,
canCancel: canCancel,
showIfWorksLongerThan: showIfWorksLongerThan);
}
public static async Task<ShellLongProgressResult> RunWithPanelAsync(
Func<CancellationToken, Task> worker,
Func<LoadingPanelShowRequest, Task> showPanelAsync,
Func<Task> hidePanelAsync,
string? text = null,
bool canCancel = false,
TimeSpan? showIfWorksLongerThan = null)
{
ArgumentNullException.ThrowIfNull(worker);
ArgumentNullException.ThrowIfNull(showPanelAsync);
ArgumentNullException.ThrowIfNull(hidePanelAsync);
using var cts = new CancellationTokenSource();
var workTask = Task.Run(
async () =>
{
// Applies the host culture on the pool thread before the worker starts.
MainHost.Instance.ApplyCulture();
await worker(cts.Token);
},
cts.Token);
var panelShownByThisCall = false;
try
{
// A zero or negative delay shows the panel at once; with the default two seconds, work that
// finishes in 0.5 s never shows it.
var delay = showIfWorksLongerThan ?? TimeSpan.FromSeconds(2);
var showPanel = delay <= TimeSpan.Zero;
if (!showPanel)
{
var completed = await Task.WhenAny(workTask, Task.Delay(delay));
showPanel = completed != workTask;
}
if (showPanel)
{
await showPanelAsync(
new LoadingPanelShowRequest
{
Text = text,
CancelRequested = canCancel
? () =>
{
try
{
// A cancel click can arrive after this method has returned and disposed the source, so that
// exception is swallowed.
cts.Cancel();
}
catch (ObjectDisposedException)
{
// ignored
}
}
: null
});
panelShownByThisCall = true;
}
// Rethrows the worker's exception or cancellation so the catch blocks below can classify it.
await workTask;
return new ShellLongProgressResult { WasCancelled = false };
}
catch (OperationCanceledException)
{
return new ShellLongProgressResult { WasCancelled = true };
}
catch (Exception ex) when (CancelHelper.IsOperationCanceledException(ex))
{
return new ShellLongProgressResult { WasCancelled = true };
}
finally
{
// Hides the panel only if this call showed it, so a quick run never calls hide.
if (panelShownByThisCall)
{
await hidePanelAsync();
}
}
}
}
