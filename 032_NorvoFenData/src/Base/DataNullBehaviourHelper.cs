#nullable enable
using System;

namespace NorvoFen.Data.Base
{
  /// <summary>
  /// Applies one NullBehaviour to a parameter value. Each behaviour converts only its own kind of
  /// empty value, and everything else is returned unchanged.
  /// </summary>
  internal static class DataNullBehaviourHelper
  {
    public static Object? ApplyToValue(Object? value, NullBehaviour nullBehaviour)
    {
      //handle the simple case of no conversion required first and leave
      if (nullBehaviour == NullBehaviour.NoConversion)
        return value;

      switch (value)
      {
        //handle nulls
        case null:
          // A null becomes DBNull for either DBNull behaviour and an empty string for
          // ConvertNullToEmptyString. For any other behaviour it stays null.
          return nullBehaviour switch 
          {
            NullBehaviour.ConvertNullToDBNull => DBNull.Value,
            NullBehaviour.ConvertEmptyStringToDBNull => DBNull.Value,
            NullBehaviour.ConvertNullToEmptyString => string.Empty,
            _ => null
      };

        case string:
          // Only a zero-length string counts as empty, so whitespace is kept.
          if (value.ToString()?.Length <= 0 == true)
            return nullBehaviour == NullBehaviour.ConvertEmptyStringToDBNull ? DBNull.Value : value;
          break;

        case DateTime time:
          // MinValue is the smallest DateTime, so this matches exactly DateTime.MinValue.
          if (time <= DateTime.MinValue)
            return nullBehaviour == NullBehaviour.ConvertDateTimeMinValueToDBNull ? DBNull.Value : value;
          break;

        case Guid guid:
          if (guid == Guid.Empty)
            return nullBehaviour == NullBehaviour.ConvertEmptyGuidToDBNull ? DBNull.Value : value;
          break;
      }

      //if the the null property is set on the column definition to convert zero to a dbnull, then when the value is set,
      //convert the incomming zero to a dbnull
      return value is short or int or long && 0 == Convert.ToInt64(value)
        ? (nullBehaviour == NullBehaviour.ConvertZeroIntToDBNull ? DBNull.Value : value)
        : value;
    }
  }
}
