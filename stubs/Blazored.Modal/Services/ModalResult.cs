// Stand-in for Blazored.Modal's ModalResult: what a closed modal hands back to its opener.

namespace Blazored.Modal.Services;

public class ModalResult
{
    protected internal ModalResult(object? data, Type? resultType, bool cancelled)
    {
        Data = data;
        DataType = resultType;
        Cancelled = cancelled;
    }

    public object? Data { get; }
    public Type? DataType { get; }
    public bool Cancelled { get; }
    public bool Confirmed => !Cancelled;

    public static ModalResult Ok<T>(T result) => Ok(result, typeof(T));
    public static ModalResult Ok<T>(T result, Type? modalType) => new(result, modalType, false);
    public static ModalResult Ok() => new(null, null, false);

    public static ModalResult Cancel() => new(null, null, true);
    public static ModalResult Cancel<T>(T payload) => new(payload, typeof(T), true);
}
