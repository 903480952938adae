namespace NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;

/// <summary>
/// One time planning entry of a project: a page or article with an active period. ValidFrom is
/// DateTime.MinValue when the period has no begin, ValidTo DateTime.MaxValue when it has no end.
/// </summary>
public sealed class TimePlanningGeneralItemModel
{
    public int ID { get; init; }

    public TimePlanningGeneralItemType Type { get; init; }

    public string? Title { get; init; }

    public TimePlanningGeneralStateType State { get; init; }

    public DateTime ValidFrom { get; init; } = DateTime.MinValue;

    public DateTime ValidTo { get; init; } = DateTime.MaxValue;

    /// <summary>The moments of the period that are set (begin, end), the ones a notice is due for.</summary>
    public IEnumerable<DateTime> Moments
    {
        get
        {
            if (ValidFrom > DateTime.MinValue && ValidFrom < DateTime.MaxValue) yield return ValidFrom;
            if (ValidTo > DateTime.MinValue && ValidTo < DateTime.MaxValue) yield return ValidTo;
        }
    }

    public string Dump() =>
        $@"Type = {Type}, ID = {ID}, Title = „{Title}“, State = {State}, ValidFrom = {ValidFrom:s}, ValidTo = {ValidTo:s}";
}
