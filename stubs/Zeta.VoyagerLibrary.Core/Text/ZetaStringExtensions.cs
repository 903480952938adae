// Stand-in for Zeta.VoyagerLibrary.Core.Tools.ZetaStringExtensions of the maker's library (written from
// its callers): the string checks and the split of a plain text into its lines.
using System;
using System.Collections.Generic;

namespace Zeta.VoyagerLibrary.Core.Tools;

public static class ZetaStringExtensions
{
    public static bool IsNullOrEmpty(this string? text) => string.IsNullOrEmpty(text);

    public static bool IsNotNullOrEmpty(this string? text) => !string.IsNullOrEmpty(text);

    /// <summary>Adds the lines of <paramref name="text"/> (any line break) to <paramref name="target"/>, trimmed at the end.</summary>
    public static void SimpleTextToStringList(this string? text, ICollection<string> target, bool removeEmptyLines = false)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        if (string.IsNullOrEmpty(text)) return;
        foreach (var line in text!.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
        {
            var trimmed = line.TrimEnd();
            if (removeEmptyLines && trimmed.Trim().Length == 0) continue;
            target.Add(trimmed);
        }
    }
}
