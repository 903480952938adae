#nullable enable
using System.Collections;

namespace NorvoFen.Data.Abstract
{
  /// <summary>
  /// A list of provider parameters (SqlParameter, SqlCeParameter) that a querier or updater adds
  /// to its command; made by IDataQuerier.CreateParameterCollection.
  /// </summary>
  public interface IDataParameterCollection : IList
  {
  }
}
