#nullable enable
using System;
using System.Text;

namespace NorvoFen.Data.Helper
{
  /// <summary>
  /// Writes an exception as text for the SQL error trace: type and message, with the inner
  /// exceptions and stack traces when deep.
  /// </summary>
  internal static class DumpBuilder
  {
    public static string Dump(Exception? exception, bool deep)
    {
      if (exception == null)
        return "(null)";

      var builder = new StringBuilder();
      var level = 0;
      for (var current = exception; current != null; current = deep ? current.InnerException : null)
      {
        builder.Append(level == 0 ? string.Empty : Environment.NewLine + "--> ");
        builder.Append(current.GetType().FullName).Append(": ").Append(current.Message);

        if (deep && !string.IsNullOrEmpty(current.StackTrace))
          builder.Append(Environment.NewLine).Append(current.StackTrace);

        level++;
      }

      return builder.ToString();
    }
  }
}
