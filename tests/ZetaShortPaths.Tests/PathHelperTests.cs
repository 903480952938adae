using ZetaShortPaths;

namespace ZetaShortPaths.Tests;

/// <summary>
/// The relative path rule the preview web servers build their URLs with.
/// </summary>
public sealed class PathHelperTests
{
    [Fact]
    public void RelativePathAndSlashes()
    {
        var baseFolder = Path.Combine(Path.GetTempPath(), "site", "preview");
        var file = Path.Combine(baseFolder, "sub", "index.html");
        var sep = Path.DirectorySeparatorChar;

        Assert.Equal($"sub{sep}index.html", ZspPathHelper.GetRelativePath(baseFolder, file));
        Assert.Equal($"..{sep}out{sep}a.css", ZspPathHelper.GetRelativePath(baseFolder, Path.Combine(Path.GetTempPath(), "site", "out", "a.css")));
        Assert.Equal("/sub/index.html", "sub\\index.html".ConvertBackSlashsToForwardSlashs().SetForwardSlashBegin(true));
        Assert.Equal("C:\\site\\", "C:\\site".SetBackSlashEnd(true));
    }
}
