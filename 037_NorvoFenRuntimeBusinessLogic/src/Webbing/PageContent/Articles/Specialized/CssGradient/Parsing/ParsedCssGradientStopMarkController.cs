using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient.Parsing;

/// <summary>Writes and reads the CSS of a linear gradient: <c>linear-gradient(90deg, #ff0000 0%, rgba(0,0,255,0.5) 100%)</c>.</summary>
public static class ParsedCssGradientStopMarkController
{
    private static readonly Regex gradientPattern = new(@"^\s*(?<type>(-[a-z]+-)?(repeating-)?linear-gradient)\s*\((?<body>.*)\)\s*;?\s*$",
        RegexOptions.IgnoreCase | RegexOptions.Singleline);

    private static readonly Regex stopPattern = new(@"^(?<color>.+?)(\s+(?<pos>[-+]?\d+(\.\d+)?)%)?$", RegexOptions.Singleline);

    /// <summary>
    /// The CSS of the gradient; <paramref name="gradientFunction"/> is the CSS function (null:
    /// <c>linear-gradient</c>), <paramref name="decimals"/> the places of the stops' percentages.
    /// Stops are written in the order of their places; none gives null.
    /// </summary>
    public static string? BuildStopMarks(ParsedCssGradientModel model, string? gradientFunction = null, int decimals = 0)
    {
        if (model?.StopMarks == null || model.StopMarks.Length == 0) return null;
        var stops = model.StopMarks.OrderBy(s => s.PercentagePosition)
            .Select(s => $@"{ToCssColor(s.Color)} {Math.Round((decimal)s.PercentagePosition, Math.Max(0, decimals)).ToString(CultureInfo.InvariantCulture)}%");
        var angle = model.Angle.ToString(@"0.##", CultureInfo.InvariantCulture);
        return $@"{gradientFunction ?? @"linear-gradient"}({angle}deg, {string.Join(@", ", stops)})";
    }

    /// <summary>The angle and stops of a gradient's CSS; an empty model (angle 180) for no or other CSS.</summary>
    public static ParsedCssGradientModel ParseStopMarks(string? css)
    {
        var result = new ParsedCssGradientModel();
        var match = gradientPattern.Match(css ?? string.Empty);
        if (!match.Success) return result;

        var args = splitTopLevel(match.Groups[@"body"].Value);
        var first = args.FirstOrDefault()?.Trim() ?? string.Empty;
        if (first.EndsWith(@"deg", StringComparison.OrdinalIgnoreCase) &&
            double.TryParse(first.Substring(0, first.Length - 3), NumberStyles.Float, CultureInfo.InvariantCulture, out var angle))
        {
            result.Angle = angle;
            args.RemoveAt(0);
        }
        else if (first.StartsWith(@"to ", StringComparison.OrdinalIgnoreCase))
        {
            result.Angle = first.Substring(3).Trim().ToLowerInvariant() switch
            {
                @"top" => 0, @"right" => 90, @"bottom" => 180, @"left" => 270, _ => 180,
            };
            args.RemoveAt(0);
        }

        var stops = new List<ParsedCssGradientStopMarkModel>();
        for (var i = 0; i < args.Count; i++)
        {
            var stop = stopPattern.Match(args[i].Trim());
            if (!stop.Success || !TryParseCssColor(stop.Groups[@"color"].Value, out var color)) continue;
            var position = stop.Groups[@"pos"].Success
                ? float.Parse(stop.Groups[@"pos"].Value, CultureInfo.InvariantCulture)
                : args.Count == 1 ? 0 : 100f * i / (args.Count - 1);
            stops.Add(new ParsedCssGradientStopMarkModel { Color = color, PercentagePosition = position });
        }

        result.StopMarks = stops.ToArray();
        return result;
    }

    /// <summary>#rrggbb for an opaque colour, else rgba(r,g,b,a).</summary>
    public static string ToCssColor(Color color) =>
        color.A == 255
            ? $@"#{color.R:x2}{color.G:x2}{color.B:x2}"
            : $@"rgba({color.R},{color.G},{color.B},{(color.A / 255d).ToString(@"0.###", CultureInfo.InvariantCulture)})";

    /// <summary>Reads #rgb, #rrggbb, #rrggbbaa, rgb(…), rgba(…) and colour names.</summary>
    public static bool TryParseCssColor(string? text, out Color color)
    {
        color = Color.Empty;
        var t = (text ?? string.Empty).Trim();
        if (t.Length == 0) return false;
        if (t.StartsWith(@"#"))
        {
            var hex = t.Substring(1);
            if (hex.Length == 3) hex = string.Concat(hex.Select(c => new string(c, 2)));
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v)) return false;
            color = hex.Length == 6
                ? Color.FromArgb(255, (int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255)
                : Color.FromArgb((int)v & 255, (int)(v >> 24) & 255, (int)(v >> 16) & 255, (int)(v >> 8) & 255);
            return true;
        }

        var rgb = Regex.Match(t, @"^rgba?\(\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)\s*(,\s*([\d.]+)\s*)?\)$", RegexOptions.IgnoreCase);
        if (rgb.Success)
        {
            var alpha = rgb.Groups[5].Success ? double.Parse(rgb.Groups[5].Value, CultureInfo.InvariantCulture) : 1d;
            color = Color.FromArgb((int)Math.Round(Math.Max(0, Math.Min(1, alpha)) * 255),
                Math.Min(255, int.Parse(rgb.Groups[1].Value)), Math.Min(255, int.Parse(rgb.Groups[2].Value)), Math.Min(255, int.Parse(rgb.Groups[3].Value)));
            return true;
        }

        var named = Color.FromName(t);
        if (!named.IsKnownColor) return false;
        color = Color.FromArgb(named.A, named.R, named.G, named.B);
        return true;
    }

    private static List<string> splitTopLevel(string body)
    {
        var parts = new List<string>();
        var depth = 0;
        var start = 0;
        for (var i = 0; i < body.Length; i++)
        {
            if (body[i] == '(') depth++;
            else if (body[i] == ')') depth--;
            else if (body[i] == ',' && depth == 0)
            {
                parts.Add(body.Substring(start, i - start));
                start = i + 1;
            }
        }

        parts.Add(body.Substring(start));
        return parts.Where(p => p.Trim().Length > 0).ToList();
    }
}
