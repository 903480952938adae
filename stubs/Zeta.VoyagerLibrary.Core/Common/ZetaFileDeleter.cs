// Stand-in for Zeta.VoyagerLibrary.Core.Common.IO.ZetaFileDeleter of the maker's library (written from its
// callers): removes a file (or folder) when it is disposed; a null or missing path is left alone.
namespace Zeta.VoyagerLibrary.Core.Common.IO;

public sealed class ZetaFileDeleter : IDisposable
{
    public ZetaFileDeleter(string? filePath)
    {
        FilePath = filePath;
    }

    public string? FilePath { get; }

    public void Dispose()
    {
        if (string.IsNullOrEmpty(FilePath)) return;
        try
        {
            if (System.IO.File.Exists(FilePath)) System.IO.File.Delete(FilePath);
            else if (Directory.Exists(FilePath)) Directory.Delete(FilePath, true);
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }
}
