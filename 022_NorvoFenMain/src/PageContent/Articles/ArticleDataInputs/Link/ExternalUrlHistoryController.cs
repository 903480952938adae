/*
 * Keeps a most-recent-first list of entered URLs under a key built from the prefix. The list is
 * loaded from persisted storage on first use and written back only when Save is called after a
 * change. Adding a URL trims it, removes any equal entry and inserts it at index 0. _historySaved
 * marks unsaved changes, so Save does nothing when there are none. Only the newest 50 entries are
 * persisted.
 */
using System;
using System.Collections.Generic;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link
{
	/// <summary>
	/// Speichert den Verlauf zuletzt eingegebener externer URLs.
	/// </summary>
	internal class ExternalUrlHistoryController
	{
		private string _prefix;

		private const int MaxEntries = 50;
		private const string Separator = "---###---";

		private readonly List<string> _history;

		private bool _historyLoaded;
		private bool _historySaved;

		public ExternalUrlHistoryController(string prefix)
		{
			_prefix = prefix;
			_history = new List<string>();
			// Starts as saved, so calling Save before any load or change writes nothing.
			_historySaved = true;
		}

		private string key
		{
			get { return "urlHistory_" + _prefix; }
		}

		public string[] GetOrderedHistory()
		{
			checkLoadHistory();

			return _history.ToArray();
		}

		public void AddNewHistoryItem(string url)
		{
			url = normalize(url);

			if (string.IsNullOrEmpty(url))
				return;

			checkLoadHistory();

			// Removing before inserting keeps each URL once: adding "a " to [b, a] gives [a, b].
			RemoveHistoryItem(url);

			_history.Insert(0, url);

			_historySaved = false;
		}

		private void RemoveHistoryItem(string url)
		{
			url = normalize(url);

			if (string.IsNullOrEmpty(url))
				return;

			checkLoadHistory();

			if (_history.Remove(url))
				_historySaved = false;
		}

		public void Save()
		{
			checkSaveHistory();
		}

		private static string normalize(string url)
		{
			if (string.IsNullOrEmpty(url))
				return null;

			string s = url.Trim();
			if (!string.IsNullOrEmpty(s))
				return s;

			return null;
		}

		private void checkLoadHistory()
		{
			if (_historyLoaded)
				return;

			_historyLoaded = true;
			_historySaved = true; // avoid saving again

			loadHistory();
		}

		private void checkSaveHistory()
		{
			if (_historySaved)
				return;

			_historySaved = true;

			saveHistory();
		}

		private void loadHistory()
		{
			// A missing or non-string stored value leaves the history empty.
			string persistedHistory = PersistanceHelper.RestoreValue(key) as string;

			if (string.IsNullOrEmpty(persistedHistory))
			{
				_history.Clear();
				return;
			}

			string[] parts = persistedHistory.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);

			_history.Clear();

			foreach (string part in parts)
			{
				string s = part.Trim();
				if (!string.IsNullOrEmpty(s))
					_history.Add(s);
			}
		}

		private void saveHistory()
		{
			List<string> parts = new List<string>();

			foreach (string historyPart in _history)
			{
				string s = historyPart.Trim();

				if (!string.IsNullOrEmpty(s))
					parts.Add(s);

				// Index 0 is the newest entry, so stopping at 50 drops the oldest ones. The
				// in-memory list itself is not capped.
				if (parts.Count >= MaxEntries)
					break;
			}

			string history = string.Join(Separator, parts.ToArray());

			PersistanceHelper.SaveValue(key, history);
		}
	}
}
