using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;

/// <summary>The font files of the catalogue, fetched once and kept beside it (folder "webfonts").</summary>
public sealed partial class WebFontsBusinessController
{
    public const string FontFilesFolderName = @"webfonts";

    /// <summary>The user agent the font files are asked for with (one that gets TrueType files).</summary>
    public const string FontFileUserAgent = @"Mozilla/5.0 (Windows NT 6.1; WOW64; rv:40.0) Gecko/20100101 Firefox/40.1";

    /// <summary>
    /// The local copy of a font file of the catalogue (its address, e.g. ".../s/roboto/v20/KFOmCnqEu92Fr1Me5Q.ttf"):
    /// the kept copy, else downloaded through the program's backend connection (directly from the address when
    /// the backend does not answer). Null when the file can't be had.
    /// </summary>
    public FileInfo? GetRawTtfFontFile(string fileUrl)
    {
        if (string.IsNullOrWhiteSpace(fileUrl)) return null;

        var file = new FileInfo(Path.Combine(cacheFile.DirectoryName!, FontFilesFolderName, localFileName(fileUrl)));
        if (file.Exists && file.Length > 0) return file;

        try
        {
            var answer = _serverCaller.CallServer(new[]
            {
                Tuple.Create("cmd", (object)"downloadFile"),
                Tuple.Create("url", (object)fileUrl),
                Tuple.Create("userAgent", (object)FontFileUserAgent),
            }, true);
            var content = answer?.FirstOrDefault(a => string.Equals(a.Item1, "content", StringComparison.OrdinalIgnoreCase))?.Item2 as byte[];
            if ((content == null || content.Length == 0) && _serverCaller.IsOnline) content = _serverCaller.DirectDownloadData(fileUrl, FontFileUserAgent);
            if (content == null || content.Length == 0) return null;

            Directory.CreateDirectory(file.DirectoryName!);
            File.WriteAllBytes(file.FullName, content);
            file.Refresh();
            return file;
        }
        catch (Exception x) when (x is not OutOfMemoryException)
        {
            LogCentral.SafeLogWarn(x, $"Die Schriftdatei „{fileUrl}“ konnte nicht geladen werden.");
            return null;
        }
    }

    /// <summary>A file name from the address's path ("roboto-v20-KFOmCnqEu92Fr1Me5Q.ttf"): unique per font file, valid on disk.</summary>
    private static string localFileName(string fileUrl)
    {
        var path = Uri.TryCreate(fileUrl, UriKind.Absolute, out var uri) ? uri.AbsolutePath : fileUrl;
        var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        var name = string.Join(@"-", parts.Skip(Math.Max(0, parts.Length - 3)).Where(p => p != @"s"));
        var invalid = Path.GetInvalidFileNameChars();
        return new string(name.Select(ch => invalid.Contains(ch) ? '_' : ch).ToArray());
    }
}
