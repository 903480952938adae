/*
 * Event arguments for DatabaseDataModified, carrying one read-only SQL string.
 */
#nullable enable
using System;

namespace NorvoFen.Data.Base
{
  // EventHandler<DataModifiedEventArgs>
  public sealed class DataModifiedEventArgs(String sql) : EventArgs
  {
    public String Sql { get; } = sql;
  }
}
