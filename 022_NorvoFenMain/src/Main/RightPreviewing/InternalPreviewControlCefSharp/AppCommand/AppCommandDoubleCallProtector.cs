/*
 * Suppresses repeated app commands. A command whose name and parameters match one recorded less
 * than 500 ms earlier is rejected. Otherwise it is recorded and allowed. CheckAllow wraps the
 * arguments with the current time, asks getRecent for a matching earlier entry, and either stores
 * the new entry or swaps it in for the old one. Clear empties the shared record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeGui.ExtendedCefWebBrowser;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.AppCommand;

internal sealed class AppCommandDoubleCallProtector
{
    private const int DeltaIgnoreMilliseconds = 500;

    private sealed class AppCommandEventArgsWrapper
    {
        public AppCommandEventArgsWrapper(AppCommandEventArgs args)
        {
            CallTime = DateTime.Now;
            Args = args;
        }

        public DateTime CallTime { get; }

        public AppCommandEventArgs Args { get; }
    }

    private readonly SynchronizedCollection<AppCommandEventArgsWrapper> _recent = [];

    public void Clear()
    {
        _recent.Clear();
    }

    public bool CheckAllow(AppCommandEventArgs args)
    {
        var w = new AppCommandEventArgsWrapper(args);

        var prev = getRecent(w);
        if (prev is null)
        {
            _recent.Add(w);
            return true;
        }

        // Math.Abs makes the gap count the same even if the clock steps back. Example: a previous
        // entry at t=200 ms and a new call at t=600 ms differ by 400 ms, so the call is dropped.
        // The stored time stays 200, so a burst is measured from its last accepted call.
        if (Math.Abs((w.CallTime - prev.CallTime).TotalMilliseconds) < DeltaIgnoreMilliseconds)
        {
            return false;
        }

        // The matching entry is removed before the new one is added, so the record does not keep a
        // stale timestamp beside the fresh one.
        _recent.Remove(prev);
        _recent.Add(w);

        return true;
    }

    private AppCommandEventArgsWrapper getRecent(AppCommandEventArgsWrapper w)
    {
        // ToArray takes a snapshot of the synchronized list, so another thread adding or removing
        // entries during the loop does not disturb the iteration.
        foreach (var found in _recent.ToArray())
        {
            if (found.Args.CommandName == w.Args.CommandName &&
                found.Args.CommandParameters.Count == w.Args.CommandParameters.Count)
            {
                var isEqual1 = true;
                for (var i = 0; i < found.Args.CommandParameters.Count; i++)
                {
                    // Parameters are looked up by the string keys "0", "1", … up to Count-1 and
                    // compared position by position.
                    var par1 = found.Args.CommandParameters[i.ToString()];
                    var par2 = w.Args.CommandParameters[i.ToString()];
                    if (par1 != par2)
                    {
                        isEqual1 = false;
                        break;
                    }
                }

                if (isEqual1)
                {
                    return found;
                }
            }
        }

        return null;
    }
}
