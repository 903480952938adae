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

    public override string ToString() => _text.ToString();
}
