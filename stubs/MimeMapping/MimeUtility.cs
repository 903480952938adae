// Stand-in for the MimeMapping library's MimeUtility: looks the type up in the MimeTypes package.

namespace MimeMapping;

public static class MimeUtility
{
    /// <summary>
    /// Takes a file name, a path or a bare extension ("txt"); unknown ones give
    /// "application/octet-stream".
    /// </summary>
    public static string GetMimeMapping(string file)
    {
        var fileName = System.IO.Path.GetFileName(file ?? string.Empty);
        return MimeTypes.GetMimeType(fileName.Contains('.') ? fileName : "file." + fileName);
    }
}
