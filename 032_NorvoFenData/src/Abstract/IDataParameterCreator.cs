/*
 * Declares eight CreateParameter overloads that each build a DbParameter from a name and a value.
 * They cover every combination of three optional extras: a DbType, a size and a NullBehaviour.
 */
#nullable enable
using System;
using System.Data;
using System.Data.Common;

namespace NorvoFen.Data.Abstract
{
  public interface IDataParameterCreator
  {
    DbParameter CreateParameter(String name, Object value, DbType dataType);

    /// <summary>
    /// The NullBehaviour argument takes one of the modes listed in the NullBehaviour enum.
    /// </summary>
    DbParameter CreateParameter(String name, Object value, DbType dataType, NullBehaviour nullBehaviour);

    DbParameter CreateParameter(String name, Object value);

    DbParameter CreateParameter(String name, Object value, NullBehaviour nullBehaviour);

    DbParameter CreateParameter(String name, Object value, DbType dataType, Int32 size);

    DbParameter CreateParameter(String name, Object value, DbType dataType, Int32 size, NullBehaviour nullBehaviour);

    DbParameter CreateParameter(String name, Object value, Int32 size);

    DbParameter CreateParameter(String name, Object value, Int32 size, NullBehaviour nullBehaviour);
  }
}
