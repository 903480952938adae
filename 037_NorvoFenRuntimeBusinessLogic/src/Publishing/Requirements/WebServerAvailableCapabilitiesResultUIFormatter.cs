namespace NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;

/// <summary>
/// Turns a server test into what the program shows: one <see cref="ResultItem"/> per requirement that is not met
/// (none when all are), each with its details (a text and whether it holds). Requirements: the test itself, PHP,
/// PHP <see cref="MinimumPhpVersion"/> or newer, the PHP extensions, write permission in the website's folder,
/// URL rewriting (only when the server tells).
/// </summary>
public sealed class WebServerAvailableCapabilitiesResultUIFormatter
{
    public static readonly Version MinimumPhpVersion = new(7, 4);

    private readonly WebServerAvailableCapabilities? _capabilities;

    public WebServerAvailableCapabilitiesResultUIFormatter(WebServerAvailableCapabilities? capabilities)
    {
        _capabilities = capabilities;
    }

    public sealed class ResultItem
    {
        public string? Name { get; set; }

        public ResultDetailItem[] DetailItems { get; set; } = Array.Empty<ResultDetailItem>();

        /// <summary>Free for the display (e.g. the control that shows the item), as on the detail items.</summary>
        public object? Tag { get; set; }
    }

    public sealed class ResultDetailItem
    {
        public string Text { get; set; } = string.Empty;

        public bool Success { get; set; }

        public byte[]? Image { get; set; }

        /// <summary>Free for the display (its controls).</summary>
        public object? Tag { get; set; }

        public object? Tag2 { get; set; }
    }

    public ResultItem[] Prepare(PreparationInformation? information)
    {
        var all = new List<ResultItem>();
        var c = _capabilities;
        ResultDetailItem detail(bool success, string text) =>
            new() { Success = success, Text = text, Image = success ? information?.SmallOkImage : information?.SmallErrorImage };
        void add(string name, params ResultDetailItem[] details) => all.Add(new ResultItem { Name = name, DetailItems = details });

        if (c == null || c.Error != null)
        {
            add(@"Test des Servers", detail(false, c?.Error?.Message ?? "Der Server wurde nicht getestet."));
        }
        else if (!c.HasPhp)
        {
            add(@"PHP", detail(false, "Auf dem Server läuft kein PHP."));
        }
        else
        {
            var version = parseVersion(c.PhpVersion);
            add(@"PHP", detail(true, $"PHP {c.PhpVersion} ist vorhanden."));
            add(@"PHP-Version", detail(version != null && version >= MinimumPhpVersion,
                $"Benötigt wird PHP {MinimumPhpVersion} oder neuer, vorhanden ist {c.PhpVersion}."));
            add(@"PHP-Erweiterungen", c.PhpExtensions.Select(e => detail(e.Value,
                e.Value ? $"Die Erweiterung „{e.Key}“ ist vorhanden." : $"Die Erweiterung „{e.Key}“ fehlt.")).ToArray());
            add(@"Schreibrechte", detail(c.CanWriteFiles, c.CanWriteFiles
                ? "PHP darf im Ordner der Website schreiben."
                : "PHP darf im Ordner der Website nicht schreiben."));
            if (c.HasModRewrite != null)
            {
                add(@"URL-Umschreibung", detail(c.HasModRewrite.Value, c.HasModRewrite.Value
                    ? "mod_rewrite ist vorhanden."
                    : "mod_rewrite fehlt."));
            }
        }

        return all.Where(i => i.DetailItems.Any(d => !d.Success)).ToArray();
    }

    private static Version? parseVersion(string? text)
    {
        var digits = new string((text ?? string.Empty).TakeWhile(ch => char.IsDigit(ch) || ch == '.').ToArray());
        return Version.TryParse(digits.Contains('.') ? digits : digits + ".0", out var v) ? v : null;
    }
}

public static class WebServerAvailableCapabilitiesResultUIFormatterExtensions
{
    /// <summary>Every detail of every item holds (true for none).</summary>
    public static bool IsSuccessful(this IEnumerable<WebServerAvailableCapabilitiesResultUIFormatter.ResultItem>? items) =>
        items == null || items.All(i => i.DetailItems.All(d => d.Success));
}
