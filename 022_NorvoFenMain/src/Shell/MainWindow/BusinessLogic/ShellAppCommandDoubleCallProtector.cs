/*
 * Filters out repeated app commands that arrive too quickly after one another. CheckAllow stamps
 * each call with the current time and looks in a shared synchronized store for an earlier entry
 * with the same command and equal data. If that entry is less than 500 ms away, the call is
 * refused. Otherwise the entry is replaced by the new call and the call is allowed. Entries stay
 * in the store until a newer matching call replaces them or Clear empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Shell.MainWindow.BusinessLogic
{
    internal sealed class ShellAppCommandDoubleCallProtector
    {
        /// <summary>
        /// One entry per distinct command-and-data combination, shared by all callers of this
        /// instance.
        /// </summary>
        private readonly System.Collections.Generic.SynchronizedCollection<AppCommandEventArgsWrapper> _recent = 
            new System.Collections.Generic.SynchronizedCollection<AppCommandEventArgsWrapper>();

        /// <summary>
        /// Calls with the same command and data that are closer together than this are refused.
        /// </summary>
        private const int DeltaIgnoreMilliseconds = 500;

        public void Clear()
        {
            _recent.Clear();
        }

#nullable enable
        /// <summary>
        /// Filtert Features, die gleich nacheinander zu schnell an den Server gesendet werden, um 
        /// die doppelten Anfragen zu beseitigen.
        /// </summary>
        public bool CheckAllow(string command, StringStringDictionary data)
        {
            // The wrapper takes its CallTime from DateTime.Now, so the age of the new call is
            // measured from this point.
            var arg = new AppCommandEventArgsWrapper(command, data);
            var recent = getRecent(arg);

            if (recent is null)
            {
                _recent.Add(arg);
                return true;
            }

            // Example: a first call at t=0 is stored. A repeat at t=300 gives a delta of 300,
            // which is below 500, so it is refused and the stored t=0 entry stays. A repeat at
            // t=600 gives 600 against t=0 and is allowed.
            var delta = (arg.CallTime - recent.CallTime).TotalMilliseconds;

            // Abs also treats a stored time that lies after the new call as close, for example
            // after the system clock was moved back.
            if (Math.Abs(delta) < DeltaIgnoreMilliseconds)
            {
                // Hat man es mit einem noch nicht beendeten zu doppelten, schnellen Aufruf zu tun?
                // Dann signalisiert man, dass der Aufruf der Methode an sich nicht für die Bearbeitung erlaubt ist.
                return false;
            }

            // Removing before adding keeps at most one stored entry per match and resets its time
            // to this call.
            _recent.Remove(recent);
            _recent.Add(arg);
            return true;
        }

        private AppCommandEventArgsWrapper? getRecent(AppCommandEventArgsWrapper w)
        {
            // Iterates over a snapshot so that concurrent adds and removes on the shared
            // collection do not disturb the loop.
            var arr = _recent.ToArray();
            foreach (var i in arr)
            {
                // The command and the entry count must match before any values are compared.
                if (i.Command == w.Command && i.Data.Count == w.Data.Count)
                {
                    bool isAllEqual = true;
                    for (int p = 0; p < i.Data.Count; p++)
                    {
                        // Values are read under the keys "0", "1", … up to Count-1, so matching
                        // relies on data being keyed by position.
                        var dataInI = i.Data[p.ToString()];
                        var curr = w.Data[p.ToString()];

                        // Plain string comparison: a single differing value means the entries do
                        // not match.
                        if (dataInI != curr)
                        {
                            isAllEqual = false;
                            break;
                        }
                    }

                    if (isAllEqual)
                    {
                        return i;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Snapshot of one call, used both as the stored entry and as the lookup key; null data
        /// becomes an empty dictionary.
        /// </summary>
        private sealed class AppCommandEventArgsWrapper
        {
            public AppCommandEventArgsWrapper(string command, StringStringDictionary? data)
            {
                CallTime = DateTime.Now;
                Command = command;
                Data = data ?? new StringStringDictionary();
            }

            public DateTime CallTime { get; }
            public string Command { get; }
            public StringStringDictionary Data { get; }
        }
    }
}
