// Stand-in for Zeta.VoyagerLibrary.Core.Common.IO.ZetaTemporaryFileCreator of the maker's library
// (written from its callers): a new temporary file path that is deleted on Dispose.
namespace Zeta.VoyagerLibrary.Core.Common.IO;

public sealed class ZetaTemporaryFileCreator : IDisposable
{
    public ZetaTemporaryFileCreator()
        : this(null)
    {
    }

    public ZetaTemporaryFileCreator(string? extension)
    {
        var ext = string.IsNullOrEmpty(extension) ? @".tmp" : extension!.StartsWith(@".") ? extension : @"." + extension;
        FilePath = Path.Combine(Path.GetTempPath(), $"zt-{Guid.NewGuid():N}{ext}");
    }

    public string FilePath { get; }

    public FileInfo File => new(FilePath);

    public void Dispose()
    {
        try
        {
            if (System.IO.File.Exists(FilePath)) System.IO.File.Delete(FilePath);
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }
}
