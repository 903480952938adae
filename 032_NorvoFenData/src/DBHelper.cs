#nullable enable
using System;
using System.Globalization;

namespace NorvoFen.Data
{
  /// <summary>
  /// Reads typed values out of data rows (DBNull and null give the type's default) and writes
  /// SQL Server date literals.
  /// </summary>
  public static class DBHelper
  {
    public static void ReadField(out string? value, object? field)
    {
      value = ReadFieldString(field);
    }

    public static string? ReadFieldString(object? field)
    {
      return field == null || field == DBNull.Value ? null : Convert.ToString(field, CultureInfo.InvariantCulture);
    }

    public static int ReadFieldInteger(object? field)
    {
      return field == null || field == DBNull.Value ? 0 : Convert.ToInt32(field, CultureInfo.InvariantCulture);
    }

    public static bool ReadFieldBoolean(object? field)
    {
      return field switch
      {
        null => false,
        DBNull => false,
        bool b => b,
        string s => s == "1" || string.Equals(s.Trim(), bool.TrueString, StringComparison.OrdinalIgnoreCase),
        _ => Convert.ToInt64(field, CultureInfo.InvariantCulture) != 0
      };
    }

    /// <summary>
    /// For example 2024-03-05 07:08:09.012 gives CONVERT(DATETIME,'2024-03-05T07:08:09.012',126),
    /// the ISO 8601 style that does not depend on the server's language.
    /// </summary>
    public static string FormatSqlServerDateAndTime(DateTime dateToFormat)
    {
      return string.Format(CultureInfo.InvariantCulture, " CONVERT(DATETIME,'{0:yyyy-MM-ddTHH:mm:ss.fff}',126) ", dateToFormat);
    }

    public static string FormatSqlServerDateOnly(DateTime dateToFormat)
    {
      return string.Format(CultureInfo.InvariantCulture, " CONVERT(DATETIME,'{0:yyyyMMdd}',112) ", dateToFormat);
    }

    public static string FormatSqlServerTimeOnly(DateTime dateToFormat)
    {
      return string.Format(CultureInfo.InvariantCulture, " CONVERT(DATETIME,'{0:HH:mm:ss}',108) ", dateToFormat);
    }
  }
}
