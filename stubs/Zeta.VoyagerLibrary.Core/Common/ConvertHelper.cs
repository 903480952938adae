// Stand-in for Zeta.VoyagerLibrary.Core.Common.ConvertHelper of the maker's library (written from its
// callers): forgiving conversions of stored or entered values (objects, mostly strings from settings)
// with a fallback value for null and for what does not convert.
using System.Globalization;

namespace Zeta.VoyagerLibrary.Core.Common;

public static class ConvertHelper
{
    public static bool ToBoolean(this object? o) => ToBoolean(o, false);

    public static bool ToBoolean(this object? o, bool defaults) => ToBooleanNullable(o) ?? defaults;

    /// <summary>
    /// As ToBoolean; the culture only matters for numbers written as text, which are read
    /// invariantly or in it.
    /// </summary>
    public static bool ToBoolean(this object? o, CultureInfo culture)
        => ToBooleanNullable(o) ?? (toNumber(o, NumberStyles.Float, culture, v => v) is { } d && d != 0);

    /// <summary>
    /// Understands booleans, numbers (not 0 is true) and the texts true/false, yes/no, ja/nein, on/off,
    /// 1/0 in any letter case; null for anything else.
    /// </summary>
    public static bool? ToBooleanNullable(this object? o)
    {
        switch (o)
        {
            case null or DBNull: return null;
            case bool b: return b;
            case string s:
                switch (s.Trim().ToLowerInvariant())
                {
                    case @"true" or @"yes" or @"ja" or @"on" or @"1" or @"-1" or @"wahr": return true;
                    case @"false" or @"no" or @"nein" or @"off" or @"0" or @"falsch": return false;
                    default: return null;
                }
            case IConvertible c:
                try
                {
                    return c.ToDouble(CultureInfo.InvariantCulture) != 0;
                }
                catch (Exception x) when (x is FormatException or InvalidCastException or OverflowException)
                {
                    return null;
                }
            default: return null;
        }
    }

    public static int ToInt32(this object? o) => ToInt32(o, 0);

    public static int ToInt32(this object? o, int defaultValue) => (int?)toNumber(o, NumberStyles.Integer, CultureInfo.InvariantCulture, v => checked((int)Math.Round(v))) ?? defaultValue;

    public static int ToInt32(this object? o, CultureInfo culture) => (int?)toNumber(o, NumberStyles.Integer, culture, v => checked((int)Math.Round(v))) ?? 0;

    public static long ToInt64(this object? o) => ToInt64(o, 0L);

    public static long ToInt64(this object? o, long defaultValue) => (long?)toNumber(o, NumberStyles.Integer, CultureInfo.InvariantCulture, v => checked((long)Math.Round(v))) ?? defaultValue;

    public static double ToDouble(this object? o) => ToDouble(o, 0d);

    public static double ToDouble(this object? o, double defaultValue) => (double?)toNumber(o, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, v => v) ?? defaultValue;

    public static double ToDouble(this object? o, CultureInfo culture) => (double?)toNumber(o, NumberStyles.Float | NumberStyles.AllowThousands, culture, v => v) ?? 0d;

    public static decimal ToDecimal(this object? o) => ToDecimal(o, 0m);

    public static decimal ToDecimal(this object? o, decimal defaultValue) => ToDecimal(o, CultureInfo.InvariantCulture, NumberStyles.Number, defaultValue);

    public static decimal ToDecimal(this object? o, CultureInfo culture) => ToDecimal(o, culture, NumberStyles.Number, 0m);

    public static decimal ToDecimal(this object? o, CultureInfo culture, NumberStyles styles) => ToDecimal(o, culture, styles, 0m);

    public static decimal ToDecimal(this object? o, CultureInfo culture, NumberStyles styles, decimal defaultValue)
    {
        switch (o)
        {
            case null or DBNull: return defaultValue;
            case decimal d: return d;
            case string s: return decimal.TryParse(s.Trim(), styles, culture, out var r) ? r : defaultValue;
            case IConvertible c:
                try
                {
                    return c.ToDecimal(culture);
                }
                catch (Exception x) when (x is FormatException or InvalidCastException or OverflowException)
                {
                    return defaultValue;
                }
            default: return defaultValue;
        }
    }

    public static bool IsInteger(this object? o) => toNumber(o, NumberStyles.Integer, CultureInfo.InvariantCulture, v => v) is { } d && d == Math.Floor(d);

    public static bool IsInt32(this string? s, CultureInfo culture) => int.TryParse(s?.Trim(), NumberStyles.Integer, culture, out _);

    public static DateTime ToDateTime(this object? o) => ToDateTime(o, DateTime.MinValue);

    public static DateTime ToDateTime(this object? o, DateTime defaultValue) => ToDateTimeNullable(o) ?? defaultValue;

    public static DateTime ToDateTime(this object? o, CultureInfo culture)
        => o is string s && DateTime.TryParse(s, culture, DateTimeStyles.None, out var r) ? r : ToDateTime(o, DateTime.MinValue);

    public static DateTime? ToDateTimeNullable(this object? o)
    {
        switch (o)
        {
            case null or DBNull: return null;
            case DateTime d: return d;
            case DateTimeOffset d: return d.LocalDateTime;
            case string s:
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var r)) return r;
                if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out r)) return r;
                return null;
            default: return null;
        }
    }

    public static string ToString(object? o) => ToString(o, string.Empty);

    public static string ToString(this object? o, string defaultValue)
        => o switch
        {
            null or DBNull => defaultValue,
            string s => s,
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => o.ToString() ?? defaultValue,
        };

    public static T ToEnum<T>(this object? o, T defaultValue) where T : struct, Enum => ToEnumNullable<T>(o) ?? defaultValue;

    public static T? ToEnumNullable<T>(this object? o) where T : struct, Enum
    {
        switch (o)
        {
            case null or DBNull: return null;
            case T t: return t;
            case string s:
                if (Enum.TryParse<T>(s.Trim(), true, out var r) && (Enum.IsDefined(typeof(T), r) || typeof(T).IsDefined(typeof(FlagsAttribute), false))) return r;
                return null;
            case IConvertible c:
                try
                {
                    var value = Enum.ToObject(typeof(T), c.ToInt64(CultureInfo.InvariantCulture));
                    return Enum.IsDefined(typeof(T), value) ? (T)value : null;
                }
                catch (Exception x) when (x is FormatException or InvalidCastException or OverflowException)
                {
                    return null;
                }
            default: return null;
        }
    }

    /// <summary>
    /// Converts to T (the type of the fallback), or gives the fallback.
    /// </summary>
    public static T ToT<T>(this object? o, T defaultValue) => TryToT<T>(o, out var result) ? result : defaultValue;

    public static bool TryToT<T>(this object? o, out T result)
    {
        result = default!;
        if (o is null or DBNull) return false;
        if (o is T t)
        {
            result = t;
            return true;
        }

        try
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            object? converted = type.IsEnum
                ? (o is string s ? Enum.Parse(type, s, true) : Enum.ToObject(type, o))
                : type == typeof(Guid) ? Guid.Parse(o.ToString()!)
                : Convert.ChangeType(o, type, CultureInfo.InvariantCulture);
            result = (T)converted!;
            return true;
        }
        catch (Exception x) when (x is FormatException or InvalidCastException or OverflowException or ArgumentException)
        {
            return false;
        }
    }

    private static double? toNumber(object? o, NumberStyles styles, CultureInfo culture, Func<double, double> check)
    {
        try
        {
            switch (o)
            {
                case null or DBNull: return null;
                case bool b: return b ? 1 : 0;
                case string s:
                    s = s.Trim();
                    if (double.TryParse(s, styles, culture, out var r)) return check(r);
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out r)) return check(r);
                    return null;
                case Enum e: return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                case IConvertible c: return check(c.ToDouble(CultureInfo.InvariantCulture));
                default: return null;
            }
        }
        catch (Exception x) when (x is FormatException or InvalidCastException or OverflowException)
        {
            return null;
        }
    }
}
