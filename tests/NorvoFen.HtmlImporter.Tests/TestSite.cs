namespace NorvoFen.HtmlImporter.Tests;

/// <summary>
/// A small website of two linked pages with an image, for the importer's and the spider's tests.
/// The second page also shows an image of another server (port 1, which nothing answers).
/// </summary>
internal static class TestSite
{
    public static readonly byte[] Logo = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

    public static readonly Dictionary<string, byte[]> Files = new()
    {
        ["index.html"] = System.Text.Encoding.UTF8.GetBytes("""
            <!DOCTYPE html>
            <html><head><title>Home</title><meta name="generator" content="TestCMS 1.0"></head>
            <body><nav><ul><li><a href="index.html">Home</a></li><li><a href="page2.html">Second</a></li></ul></nav>
            <main><h1>Welcome</h1><p>See <a href="page2.html#more">the second page</a>.</p><img src="images/logo.png"></main></body></html>
            """),
        ["page2.html"] = System.Text.Encoding.UTF8.GetBytes("""
            <!DOCTYPE html>
            <html><head><title>Second</title></head>
            <body><nav><ul><li><a href="/index.html">Home</a></li><li><a href="/page2.html">Second</a></li></ul></nav>
            <main><h1 id="more">Second page</h1><p><a href="/index.html">Back</a></p><img src="images/logo.png">
            <img src="http://127.0.0.1:1/remote.png"></main></body></html>
            """),
        ["images/logo.png"] = Logo,
    };

    public static string WriteToNewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), $"test-site-{Guid.NewGuid():N}");
        foreach (var file in Files)
        {
            var path = Path.Combine(folder, file.Key);
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            File.WriteAllBytes(path, file.Value);
        }
        return folder;
    }
}
