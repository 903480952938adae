/*
 * Filters out repeated app commands. A command is refused if its name and data match a recorded
 * one and it arrives within 500 ms of that record. CheckAllow builds a timestamped wrapper and
 * getRecent searches the shared synchronized list for a match. The result then decides whether the
 * call is refused, recorded as new, or replaces the old record. Clear empties the list, so every
 * command is allowed again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.BusinessLogic.ProducerWinForms;
using NorvoFen.CommonInterfaces;
using NorvoFen.DI;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Effects.MacOS;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.WinFormsWrapperHelper;

namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

internal sealed class MauiBlazorAppCommandDoubleCallProtector
{
    private const int DeltaIgnoreMilliseconds = 500;

    private sealed class AppCommandEventArgsWrapper
	{
		public AppCommandEventArgsWrapper(string command, StringStringDictionary data)
		{
			CallTime = DateTime.Now;
			Command = command;
			// Null data becomes an empty dictionary, so the Count comparison in getRecent needs no
			// null check.
			Data = data ?? [];
        }

		public DateTime CallTime
		{
			get;
		}

		public string Command
		{
			get;
		}

		public StringStringDictionary Data
		{
			get;
		}
    }

	public void Clear()
	{
		_recent.Clear();
	}

	readonly SynchronizedCollection<AppCommandEventArgsWrapper> _recent = [];

    public bool CheckAllow(string command, StringStringDictionary data)
	{
		var item = new AppCommandEventArgsWrapper(command, data);

		var equal = getRecent(item);
		if (equal == null)
		{
			_recent.Add(item);
			return true;
		}

        // Example: a match recorded at 0 ms and a repeat at 300 ms gives 300, which is refused; a
        // refused call leaves the record unchanged, so a third call at 600 ms measures 600 from
        // the first and is allowed.
        double deltatime = (item.CallTime - equal.CallTime).TotalMilliseconds;

		// Math.Abs also counts a stored time later than the new one, such as after a clock change,
		// as inside the window.
		if (Math.Abs(deltatime) < DeltaIgnoreMilliseconds)
		{
			return false;
		}

		_recent.Remove(equal);
		_recent.Add(item);

		return true;

    }

	private AppCommandEventArgsWrapper? getRecent(AppCommandEventArgsWrapper w)
	{
		// Iterates over a snapshot so Adds and Removes from other threads do not disturb the loop.
		var recentArr = _recent.ToArray();
		foreach (var i in recentArr)
		{
			if (i.Command == w.Command && i.Data.Count == w.Data.Count)
			{
				bool equal = true;
                // Data is compared only under the keys "0" to Count-1, as a positional list; any
                // other keys are not looked at.
                for (int idx = 0; idx < i.Data.Count; idx++)
                {
                    string key = idx.ToString();

                    var aValue = i.Data[key];
                    var bValue = w.Data[key];

                    if (aValue != bValue)
                    {
                        equal = false;
                        break;
                    }
                }

				if(equal)
				{
					return i;
                }
            }
		}

		return null;
	}
}
