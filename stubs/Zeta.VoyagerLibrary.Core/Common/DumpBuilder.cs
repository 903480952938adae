// Stand-in for Zeta.VoyagerLibrary.Core.Common.DumpBuilder of the maker's library (written from its
// callers): collects "name: value" lines for diagnostic dumps.
using System.Text;

namespace Zeta.VoyagerLibrary.Core.Common;

public sealed class DumpBuilder
{
    private readonly StringBuilder _text = new();

    public DumpBuilder AddLine(string name, object? value)
    {
        _text.Append(name).Append(@": ").AppendLine(value?.ToString() ?? @"(null)");
        return this;
    }

    /// <summary>A line as it is (a blank line, or a block of text collected elsewhere).</summary>
    public DumpBuilder AddLine(string text)
    {
        _text.AppendLine(text);
        return this;
    }

    public override string ToString() => _text.ToString();
}
