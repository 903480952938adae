namespace NorvoFen.RuntimeBusinessLogic.Layouts.Logo;

/// <summary>The logo of a layout variant: its file and display size (0: not set).</summary>
public sealed class LayoutLogoModel
{
    public LayoutLogoModel(FileInfo filePath, int width, int height)
    {
        FilePath = filePath;
        Width = width;
        Height = height;
    }

    public FileInfo FilePath { get; }

    public int Width { get; }

    public int Height { get; }
}
