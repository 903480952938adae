#nullable enable
using System.Data;
using System.Data.Common;
using NorvoFen.Data.Abstract;

namespace NorvoFen.Data.Base
{
  public static class ExternalConnectionProviderExtensions
  {
    /// <summary>
    /// Intelligent GetConnection for use with the <see cref="IExternalConnectionProvider"/> classes.
    /// 
    /// Gets the DbConnection set here. If it is closed, it is opened automatically, otherwise it just returns the connection.
    /// If an exisiting connection is already open, set it to null before you call this method.
    /// Can only be used on ExternalConnectionProviders.
    /// </summary>
    /// <typeparam name="TConnection"></typeparam>
    /// <param name="provider"></param>
    /// <returns></returns>
    public static TConnection? IntelligentGetConnection<TConnection>(this IExternalConnectionProvider provider)
      where TConnection : DbConnection, new()
    {
      // A null provider or a null connection gives null. The cast throws if the connection is not
      // a TConnection.
      var dbConnection = (TConnection?)provider?.GetConnection();

      // Only a Closed connection is opened. One that is open, connecting or broken is returned as
      // is.
      if (dbConnection != null && dbConnection.State == ConnectionState.Closed)
      {
        dbConnection.Open();
      }

      return dbConnection;
    }
  }
}
