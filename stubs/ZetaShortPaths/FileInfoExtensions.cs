// Stand-in for ZetaShortPaths.FileInfoExtensions (the maker's path library): whole-file reads and
// writes on FileInfo. Writing creates the folder; texts are read with encoding detection and
// written as UTF-8 unless an encoding is given.
namespace ZetaShortPaths;



public static class FileInfoExtensions
{
    public static string ReadAllText(this FileInfo file) => File.ReadAllText(file.FullName);

    public static string ReadAllText(this FileInfo file, System.Text.Encoding encoding) => File.ReadAllText(file.FullName, encoding);

    public static string[] ReadAllLines(this FileInfo file) => File.ReadAllLines(file.FullName);

    public static byte[] ReadAllBytes(this FileInfo file) => File.ReadAllBytes(file.FullName);

    public static void WriteAllText(this FileInfo file, string? text) => WriteAllText(file, text, new System.Text.UTF8Encoding(true));

    public static void WriteAllText(this FileInfo file, string? text, System.Text.Encoding encoding)
    {
        CreateFolder(file);
        File.WriteAllText(file.FullName, text ?? string.Empty, encoding);
        file.Refresh();
    }

    public static void WriteAllBytes(this FileInfo file, byte[] bytes)
    {
        CreateFolder(file);
        File.WriteAllBytes(file.FullName, bytes);
        file.Refresh();
    }

    private static void CreateFolder(FileInfo file)
    {
        var folder = file.DirectoryName;
        if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder!);
    }
}
