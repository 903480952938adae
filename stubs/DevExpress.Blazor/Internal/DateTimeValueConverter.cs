// Stand-in part of the DevExpress Blazor date and time editors (shared with the scheduler's
// editors in the original): converts between the bound date or time types and the values of
// HTML date, datetime-local and time inputs.

using System.Globalization;

namespace DevExpress.Blazor.Scheduler.Internal;

public static class DateTimeValueConverter
{
    public static string? ToInput<T>(T value, bool withTime)
    {
        DateTime? date = value switch
        {
            DateTime d => d,
            DateTimeOffset o => o.DateTime,
            DateOnly d => d.ToDateTime(TimeOnly.MinValue),
            _ => null
        };
        return date?.ToString(withTime ? "yyyy-MM-ddTHH:mm" : "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    public static T FromInput<T>(string? text)
    {
        var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (string.IsNullOrWhiteSpace(text) ||
            !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
        {
            return default!;
        }

        object value = target == typeof(DateTimeOffset) ? new DateTimeOffset(date)
            : target == typeof(DateOnly) ? DateOnly.FromDateTime(date)
            : date;
        return (T)value;
    }

    public static string? ToTimeInput<T>(T value) => value switch
    {
        TimeSpan t => t.ToString(@"hh\:mm", CultureInfo.InvariantCulture),
        TimeOnly t => t.ToString("HH:mm", CultureInfo.InvariantCulture),
        DateTime d => d.ToString("HH:mm", CultureInfo.InvariantCulture),
        _ => null
    };

    public static T FromTimeInput<T>(string? text)
    {
        var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (string.IsNullOrWhiteSpace(text) || !TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var time))
        {
            return default!;
        }

        object value = target == typeof(TimeOnly) ? TimeOnly.FromTimeSpan(time)
            : target == typeof(DateTime) ? DateTime.Today.Add(time)
            : time;
        return (T)value;
    }
}
