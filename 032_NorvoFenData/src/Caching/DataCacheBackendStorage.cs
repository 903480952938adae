using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Data.Common;

namespace NorvoFen.Data.Caching
{
	// ******************************************

	/// <summary>
	/// Speicherort für den DataCache
	/// </summary>
	internal sealed class DataCacheBackendStorage
	{
		// ******************************************

		/// <summary>
		/// Default-Implementierung des In-Memory-Backends
		/// </summary>
		private readonly ConcurrentDictionary<string, DataItemHolder<object>> _dataTableCache = new ConcurrentDictionary<string, DataItemHolder<object>>();

		// ******************************************

		/// <summary>
		/// Gets or sets the owner.
		/// </summary>
		/// <value>The owner.</value>
		public DataCacheManager Owner { get; set; }

		// ******************************************

		/// <summary>
		/// Ruft die Gesamtanzahl der Elemente im Cache ab.
		/// </summary>
		/// <value>Die Gesamtzahl Items in Cache-Speicher.</value>
		public int TotalItemsInCacheCount => _dataTableCache.Count;

		// ******************************************

		/// <summary>
		/// Erhällt einen Wert, der angibt ob der Speicher-Typ die Möglichkeit hat, alle per CheckIfRemove() ermittelten alten Einträge wegzuräumen.
		/// </summary>
		/// <value><c>true</c> wenn der Speichertyp die Möglichkeit unterstützt, sonst <c>false</c>.</value>
		public bool SupportsCleanupOldEntries => true;

		// ******************************************

		/// <summary>
		/// Leert den gesamten Cache-Speicher.
		/// </summary>
		public void Clear()
		{
			_dataTableCache.Clear();
		}

		/// <summary>
		/// Entfernt mit dem angegebenen Schlüssel aus dem <see cref="DataCacheManager"/>, die mit den verwandten Objekte hängen.
		/// </summary>
		/// <param name="relatedObjectNames"></param>
		public void InvalidateData(IList<string>? relatedObjectNames)
		{
			var removeCount = 0;

			var toRemoveList = new List<string>();

			// Keys are collected first and removed afterwards. A key that matches several names is
			// listed more than once; its second TryRemove simply returns false.
			if (relatedObjectNames != null)
				foreach (var relatedObjectName in relatedObjectNames)
					foreach (var entry in _dataTableCache)
					{
						var key = entry.Key;
						var item = entry.Value;

						if ((item.RelatedObjectNames != null) && item.RelatedObjectNames.Contains(relatedObjectName))
						{
							toRemoveList.Add(key);
							removeCount++;
						}
					}

			// Null or empty name lists remove nothing.
			if (removeCount > 0)
			{
				// empty the specified key since data is changing
				foreach (var s in toRemoveList)
				{
					_dataTableCache.TryRemove(s, out var bla);
				}
			}
		}

		public bool GetDataTable(string key, out DataItemHolder<object>? result)
		{
			// On a miss, result is null and the method returns false.
			var gotIt = _dataTableCache.TryGetValue(key, out DataItemHolder<object>? data);
			result = data;
			return gotIt;
		}

		/// <summary>
		/// An existing entry with the same key is overwritten.
		/// </summary>
		public void SetDataTable(string key, DataItemHolder<object> dataItemHolder)
			=> _dataTableCache[key] = dataItemHolder;

		public int CleanupOldEntries(Func<bool>? wantCancel)
		{
			// find entries which need to be cleaned
			var tempList = _dataTableCache
				.Select(entry => new { key = entry.Key, info = entry.Value })
				.Where(t => t.info.CheckIfRemove(Owner))
				.Select(t => t.key).ToList();

			// The scan above can take long, so cancellation is checked once before anything is
			// removed. A cancel here removes nothing.
			if ((wantCancel != null) && wantCancel())
				return 0;

			// remove stale entries
			var removed = 0;
			var i = 0;
			foreach (var key in tempList)
			{
				i++;

				// During removal, cancellation is checked every 100 keys. Keys already removed
				// stay removed, and the count returned covers them.
				if ((i % 100) == 0) // alle x Durchläufe prüfen
				{
					if ((wantCancel != null) && wantCancel())
						break;
				}

				// A key removed concurrently since the scan is skipped and not counted.
				if (_dataTableCache.TryRemove(key, out var bla))
					removed++;
			}

			return removed;
		}

		public void RemoveOldestNItems(int toRemoveCount)
		{
			// A count above the number of entries removes all of them. Zero or a negative count
			// removes none.
			var tempList = _dataTableCache.Keys.Take(toRemoveCount).ToList();

			// remove oldest N records
			foreach (var key in tempList)
			{
				_dataTableCache.TryRemove(key, out var bla);
			}
		}
		// ******************************************
	}
	// *****************************************************
}
