using System;
using System.Threading.Tasks;

namespace TordaLor.ClientRuntime;

internal static class Expect100ContinueProtect
{
    /// <summary>
    /// Führt den als d1-Parameter übergebenen Code aus.
    /// </summary>
    public static Task DoExpect100ContinueProtectAsync(
        Func<Task>? d1)
    {
        var t = d1?.Invoke();
        // Both a null delegate and a delegate that returns null give a completed task, so the
        // result can always be awaited.
        return t ?? Task.CompletedTask;
    }

    /// <summary>
    /// Führt den als d1-Parameter übergebenen Code aus.
    /// </summary>
    public static Task<TResult> DoExpect100ContinueProtectAsync<TResult>(
        Func<Task<TResult>>? d1)
    {
        if (d1 == null)
            return Task.FromResult(default(TResult)!);

        return d1.Invoke();
    }
}
