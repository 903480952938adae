// Stand-in for ZetaShortPaths.ZetaPath (the maker's path library): path display helpers.
namespace ZetaShortPaths;

public static class ZetaPath
{
    /// <summary>
    /// Shortens a path for display to at most <paramref name="maxLength"/> characters by putting
    /// "..." in place of folders in the middle, keeping the root and the file name.
    /// </summary>
    public static string ShortenPath(string? path, int maxLength)
    {
        if (string.IsNullOrEmpty(path) || path!.Length <= maxLength) return path ?? string.Empty;

        const string ellipsis = "...";
        var separator = path.Contains('\\') ? '\\' : '/';
        var parts = path.Split(separator);
        if (parts.Length > 2)
        {
            var head = parts[0];
            var tail = parts[parts.Length - 1];
            for (var keep = parts.Length - 2; keep >= 0; keep--)
            {
                var middle = parts.Skip(parts.Length - 1 - keep).Take(keep);
                var candidate = string.Join(separator.ToString(), new[] { head, ellipsis }.Concat(middle).Concat(new[] { tail }));
                if (candidate.Length <= maxLength) return candidate;
            }
        }

        // Still too long: cut in the middle of the text.
        if (maxLength <= ellipsis.Length) return path.Substring(0, Math.Max(0, maxLength));
        var left = (maxLength - ellipsis.Length) / 2;
        var right = maxLength - ellipsis.Length - left;
        return path.Substring(0, left) + ellipsis + path.Substring(path.Length - right);
    }
}
