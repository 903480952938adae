using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

/// <summary>One default of a field or style: a name and its JSON value.</summary>
public sealed class StyleDefault
{
    public StyleDefault(string? name, JToken? value)
    {
        Name = name;
        Value = value;
    }

    public string? Name { get; }

    public JToken? Value { get; }

    public override string ToString() => $"{Name}={Value}";
}
