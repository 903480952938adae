namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

public sealed partial class PageTemplateInfo
{
    /// <summary>The template's file name without its extension (as <see cref="Name"/>).</summary>
    public string GetFileNameWithoutExtension() => UIName;

    /// <summary>The template's preview picture for the template choice: the PNG of the same name beside it (it may not exist).</summary>
    public FileInfo GetImageFilePath() => new(Path.ChangeExtension(FilePath.FullName, @".png"));
}
