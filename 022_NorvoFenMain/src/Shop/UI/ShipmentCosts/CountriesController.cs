/*
 * Loads the country list from a read-only SQLite file in the shop files folder and caches it for
 * later calls. The query takes German names only. Rows with blank codes are dropped, and codes and
 * names are trimmed. Duplicate codes, ignoring case, are removed, and the result is sorted by
 * order position, then name.
 */
using SQLite;
using NorvoFen.Main.AppHost;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public static class CountriesController
{
	private sealed class ShopCountry
	{
		public string CountryCode { get; set; }

		public string Name { get; set; }

		public int OrderPosition { get; set; }
	}

	private static CountryInfo[]? _cache;

	public static CountryInfo[] GetAllCountries()
	{
		// The first call fills the cache and later calls reuse it, so changes to the database file
		// are not seen until restart.
		return _cache ?? (_cache = doGetAllCountries());
	}

	private static CountryInfo[] doGetAllCountries()
	{
		FileInfo file = MainHost.Instance.FolderStorageManager.ShopFilesFolder.CombineFile("Content", "shop-countries.db");
		using SQLiteConnection sqliteConnection = new SQLiteConnection(file.FullName, SQLiteOpenFlags.ReadOnly | SQLiteOpenFlags.FullMutex, true);
		List<ShopCountry> source = sqliteConnection.Query<ShopCountry>("SELECT \r\n\t\t\t\t[Countries].[CountryCode] AS [CountryCode], \r\n\t\t\t\t[Countries].[OrderPosition] AS [OrderPosition], \r\n\t\t\t\t[CountryLanguages].[Name] AS [Name]\r\n            FROM [Countries] LEFT JOIN [CountryLanguages]\r\n\t\t\t\tON [CountryLanguages].[CountryId] = [Countries].[Id]\r\n            WHERE [CountryLanguages].[LanguageCode]='de' \r\n\t\t\t\tAND [Countries].[CountryCode] IS NOT NULL\r\n\t\t\t\tAND [Countries].[CountryCode] <> ''\r\n\t\t\t\tAND [Countries].[CountryCode] <> ' '\r\n\t\t\tORDER BY [CountryLanguages].[OrderPosition], [CountryLanguages].[Name]");
		return (from c in source
			where !c.CountryCode.IsNullOrWhiteSpace()
			select new CountryInfo
			{
				CountryCode = (c.CountryCode?.Trim() ?? string.Empty),
				Name = (c.Name?.Trim() ?? string.Empty),
				OrderPosition = c.OrderPosition
			} into c
			where !c.CountryCode.IsNullOrWhiteSpace()
			select c).DistinctBy((CountryInfo c) => c.CountryCode.ToLowerInvariant()).OrderBy((CountryInfo c) => c.OrderPosition)
			.ThenBy((CountryInfo c) => c.Name)
			.ToArray();
	}
}
