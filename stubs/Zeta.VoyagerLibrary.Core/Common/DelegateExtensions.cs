// Stand-in for the delegate extension of the maker's library (Zeta.VoyagerLibrary.Core.Tools), written from its
// caller (the page tree's context menu event): runs a function once per subscriber of a delegate.
namespace Zeta.VoyagerLibrary.Core.Tools;
using System;
using System.Linq;

public static class DelegateExtensions
{
    /// <summary>
    /// Calls <paramref name="func"/> for each subscriber of <paramref name="handler"/> in their order and returns the
    /// last subscriber's result (default when there is none).
    /// </summary>
    public static TResult? Apply<TDelegate, TResult>(this TDelegate handler, Func<TDelegate, TResult> func)
        where TDelegate : Delegate
    {
        TResult? result = default;
        foreach (var subscriber in handler.GetInvocationList().Cast<TDelegate>()) result = func(subscriber);
        return result;
    }
}
