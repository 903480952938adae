// Stand-in for Blazored.Modal's ModalParameters: the parameters handed to the modal's component.

using System.Collections;

namespace Blazored.Modal;

public class ModalParameters : IEnumerable<KeyValuePair<string, object?>>
{
    internal readonly Dictionary<string, object?> Parameters = new();

    public ModalParameters Add(string parameterName, object? value)
    {
        Parameters[parameterName] = value;
        return this;
    }

    public T? Get<T>(string parameterName) =>
        Parameters.TryGetValue(parameterName, out var value) ? (T?)value : default;

    public IEnumerator<KeyValuePair<string, object?>> GetEnumerator() => Parameters.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
