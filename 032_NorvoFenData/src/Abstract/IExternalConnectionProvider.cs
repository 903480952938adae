/*
 * Hands out a possibly null IDbConnection plus an object to lock on.
 */
#nullable enable
using System.Data;

namespace NorvoFen.Data.Abstract
{
  public interface IExternalConnectionProvider
  {
    IDbConnection? GetConnection();

    object GetLockObject();
  }
}
