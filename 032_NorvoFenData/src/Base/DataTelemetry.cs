/*
 * Times update operations and writes start and end records through System.Diagnostics.Trace, but
 * only when an appSettings flag parses as true. When the flag is off, TrackUpdate returns a shared
 * do-nothing scope. Otherwise it takes the next id from a process-wide counter and starts a
 * DataTelemetryScope, which logs START at once. The caller may then call MarkFailure or
 * SetRowsAffected. Disposing the scope stops its timer and logs FAIL or OK with the elapsed
 * milliseconds.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using NorvoFen.Data.Common;

namespace NorvoFen.Data.Base
{
  internal static class DataTelemetry
  {
    private const string AppSettingsKey = "zeta:dataTelemetryEnabled";

    /// <summary>
    /// Read once, when the type is first initialized, so later changes to the setting have no
    /// effect.
    /// </summary>
    private static readonly Boolean IsEnabled = readIsEnabled();

    /// <summary>
    /// Shared counter; Interlocked.Increment makes the first id 1 and keeps ids distinct across
    /// threads.
    /// </summary>
    private static Int64 _nextId;

    private static Boolean readIsEnabled()
    {
      try
      {
        var value = ConfigurationManager.AppSettings[AppSettingsKey];
        // A missing key gives null and TryParse fails. Only text such as "true" or "True" enables
        // tracking; "1" or "yes" does not.
        return Boolean.TryParse(value, out var result) && result;
      }
      catch (ConfigurationErrorsException)
      {
        // A malformed configuration file turns tracking off instead of breaking type
        // initialization.
        return false;
      }
    }

    public static IDataTelemetryScope TrackUpdate
    (
      String? commandText,
      String? queryText,
      DataTable? table,
      IEnumerable<String>? relatedObjectNames,
      IdentityControl identityControl,
      Int32 parameterCount,
      Int32 pendingRowCount
    )
    {
      if (!IsEnabled)
        return NoopTelemetryScope.Instance;

      var id = Interlocked.Increment(ref _nextId);

      // Blank related names are dropped before the array is built, and a null list stays null.
      return new DataTelemetryScope
      (
        id,
        "Update",
        commandText,
        queryText,
        table?.TableName,
        relatedObjectNames?.Where(s => !string.IsNullOrWhiteSpace(s)).ToArray(),
        identityControl,
        parameterCount,
        pendingRowCount
      );
    }

    private sealed class DataTelemetryScope : IDataTelemetryScope
    {
      private readonly Stopwatch stopwatch;

      private readonly Int64 id;

      private readonly Int32 threadId;

      private readonly String? effectiveCommand;

      private readonly String? effectiveTableName;

      private readonly String operationLabel;

      private readonly IdentityControl identity;

      private readonly String[]? related;

      private readonly Int32 parameters;

      private readonly Int32 pendingRows;

      private Boolean failed;

      private Exception? exception;

      private Int32 affectedRows;

      public DataTelemetryScope
      (
        Int64 id,
        String operation,
        String? commandText,
        String? queryText,
        String? tableName,
        String[]? relatedObjectNames,
        IdentityControl identityControl,
        Int32 parameterCount,
        Int32 pendingRowCount
      )
      {
        this.id = id;
        operationLabel = operation;
        // The command text wins; queryText is used only when commandText is null, empty or
        // whitespace.
        effectiveCommand = string.IsNullOrWhiteSpace(commandText) ? queryText : commandText;
        effectiveTableName = string.IsNullOrWhiteSpace(tableName) ? null : tableName;
        related = relatedObjectNames;
        identity = identityControl;
        parameters = parameterCount;
        pendingRows = pendingRowCount;
        stopwatch = Stopwatch.StartNew();
        threadId = Thread.CurrentThread.ManagedThreadId;

        Trace.TraceInformation(buildMessage("START", $"pendingRows={pendingRows} parameters={parameters}"));
      }

      /// <summary>
      /// A scope that is never disposed is logged when the finalizer runs, so its duration runs
      /// until then.
      /// </summary>
      ~DataTelemetryScope()
      {
        Dispose(false);
      }

      public void MarkFailure(Exception ex)
      {
        failed = true;
        exception = ex;
      }

      public void SetRowsAffected(Int32 rows)
      {
        affectedRows = rows;
      }

      public void Dispose()
      {
        Dispose(true);
        // Keeps the finalizer from logging the same scope a second time.
        GC.SuppressFinalize(this);
      }

      private void Dispose(Boolean disposing)
      {
        stopwatch.Stop();
        // F0 with the invariant culture gives whole milliseconds, for example 12.6 ms becomes
        // "13".
        var elapsed = stopwatch.Elapsed.TotalMilliseconds.ToString("F0", CultureInfo.InvariantCulture);

        // FAIL needs both MarkFailure and a non-null exception; otherwise OK is logged.
        if (failed && exception != null)
          Trace.TraceError(buildMessage("FAIL", $"errorType={exception.GetType().Name} errorMessage=\"{truncate(exception.Message)}\" durationMs={elapsed} rowsAffected={affectedRows} pendingRows={pendingRows} parameters={parameters}"));
        else
          Trace.TraceInformation(buildMessage("OK", $"durationMs={elapsed} rowsAffected={affectedRows} pendingRows={pendingRows} parameters={parameters}"));
      }

      /// <summary>
      /// Builds a prefix such as "[DataTelemetry] Update START id=1 thread=5 pendingRows=3
      /// parameters=2 identity=Get". It then adds the optional table, related and command parts,
      /// then the trimmed tail.
      /// </summary>
      private String buildMessage(String status, String tail)
      {
        var builder = new StringBuilder();
        builder.Append("[DataTelemetry]").Append(' ');
        builder.Append(operationLabel).Append(' ');
        builder.Append(status).Append(' ');
        builder.Append("id=").Append(id).Append(' ');
        builder.Append("thread=").Append(threadId);

        if (!string.IsNullOrEmpty(effectiveTableName))
        {
          builder.Append(' ').Append("table=\"").Append(effectiveTableName).Append('"');
        }

        builder.Append(' ').Append("pendingRows=").Append(pendingRows);
        builder.Append(' ').Append("parameters=").Append(parameters);
        builder.Append(' ').Append("identity=").Append(identity);

        if (related is { Length: > 0 })
        {
          builder.Append(' ').Append("related=\"").Append(truncate(string.Join(",", related))).Append('"');
        }

        if (!string.IsNullOrWhiteSpace(effectiveCommand))
        {
          builder.Append(' ').Append("command=\"").Append(truncate(effectiveCommand)).Append('"');
        }

        var tailBuilder = new StringBuilder(tail ?? string.Empty);

        if (tailBuilder.Length > 0)
          builder.Append(' ').Append(tailBuilder.ToString().Trim());

        return builder.ToString();
      }

      /// <summary>
      /// Text longer than maxLength keeps its first 512 characters plus a marker, and null or empty
      /// text becomes empty.
      /// </summary>
      private static String truncate(String text, Int32 maxLength = 512)
      {
        if (string.IsNullOrEmpty(text))
          return string.Empty;

        if (text.Length <= maxLength)
          return text;

        return text.Substring(0, maxLength) + "...(truncated)";
      }
    }

    /// <summary>
    /// Returned when tracking is off, so callers make the same calls without checking the flag.
    /// </summary>
    private sealed class NoopTelemetryScope : IDataTelemetryScope
    {
      public static readonly NoopTelemetryScope Instance = new NoopTelemetryScope();

      public void Dispose()
      {
      }

      public void MarkFailure(Exception exception)
      {
      }

      public void SetRowsAffected(Int32 rows)
      {
      }
    }
  }
}
