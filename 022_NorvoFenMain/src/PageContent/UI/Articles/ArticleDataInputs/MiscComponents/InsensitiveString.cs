/*
 * Wraps a string so that equality ignores case under ordinal comparison, e.g. "ABC" equals "abc".
 * The hash uses the invariant lowercase form, a null value hashes to 0, and implicit conversions
 * go both ways.
 */
using System;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed class InsensitiveString
{
    public InsensitiveString(string value) => Value = value;
    public string Value { get; }

    public override bool Equals(object obj) => obj is InsensitiveString other && string.Equals(Value, other.Value, StringComparison.OrdinalIgnoreCase);

    public override int GetHashCode() => Value?.ToLowerInvariant().GetHashCode() ?? 0;

    public static implicit operator string(InsensitiveString s) => s.Value;
    public static implicit operator InsensitiveString(string s) => new InsensitiveString(s);

    public override string ToString() => Value;
}
