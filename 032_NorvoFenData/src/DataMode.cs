/*
 * Option enums for the library. NullBehaviour chooses which empty-like value
 * DataNullBehaviourHelper turns into DBNull, and NoConversion leaves every value untouched.
 */
namespace NorvoFen.Data
{
  public enum EnumMode
  {
    String,
    Integer
  }

  public enum NullBehaviour
  {
    ConvertNullToDBNull,
    NoConversion,
    ConvertNullToEmptyString,
    ConvertEmptyStringToDBNull,
    ConvertEmptyGuidToDBNull,
    ConvertZeroIntToDBNull,
    ConvertDateTimeMinValueToDBNull
  }

  public enum SerializationMode
  {
    String
  }

  public enum TimeSpanMode
  {
    Days,
    Hours,
    Minutes,
    Seconds,
    Milliseconds,
    Ticks
  }
}
