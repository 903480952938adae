using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Data.Caching
{
	// ******************************************

	/// <summary>
	/// Richtlinien zum Erstellen eines <see cref="DataTable"/> aus <see cref="DataCacheManager"/>
	/// </summary>
	public sealed class DataCacheInformation
	{
		/// <summary>
		/// Gets the usage.
		/// </summary>
		/// <value>The usage.</value>
		public DataCacheUsage Usage { get; }

		/// <summary>
		/// Gets the related names of the object.
		/// </summary>
		/// <value>The name of the related object.</value>
		public List<string> RelatedObjectNames { get; }

		// ******************************************

		/// <summary>
		/// Initializes a new instance of the <see cref="DataCacheInformation"/> class.
		/// </summary>
		/// <param name="usage">Behandlung im Data-Cache <see cref="DataCacheUsage"/>.</param>
		/// <param name="relatedObjectNames">Prüft, ob eine vorhandene Suche im <see cref="DataCacheManager"/> nach diesem Namen Cache (<see cref="DataCacheUsage.Default"/>).</param>
		public DataCacheInformation(DataCacheUsage usage, params string[]? relatedObjectNames)
		{
			Usage = usage;

			// A null or empty names array yields an empty list, so RelatedObjectNames is never
			// null.
			RelatedObjectNames = relatedObjectNames == null || relatedObjectNames.Length <= 0 ? new List<string>() : relatedObjectNames.ToList();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataCacheInformation"/> class.
		/// </summary>
		/// <param name="relatedObjectNames">Prüft, ob eine vorhandene Suche im <see cref="DataCacheManager"/> nach diesem Namen (<see cref="DataCacheUsage.Default"/>) Cache.</param>
		public DataCacheInformation(params string[]? relatedObjectNames)
			: this(DataCacheUsage.Default, relatedObjectNames)
		{
		}
		// ******************************************
	}
	// ******************************************
}
