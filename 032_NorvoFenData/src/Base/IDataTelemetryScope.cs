/*
 * One tracked operation: record a failure or a row count, then dispose.
 */
using System;

namespace NorvoFen.Data.Base
{
  internal interface IDataTelemetryScope : IDisposable
  {
    void MarkFailure(Exception exception);

    void SetRowsAffected(Int32 rows);
  }
}
