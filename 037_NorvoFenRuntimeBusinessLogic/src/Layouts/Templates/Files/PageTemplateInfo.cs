namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

/// <summary>A page template of a layout (templates/page.html) with its article areas.</summary>
public sealed partial class PageTemplateInfo
{
    public PageTemplateInfo(FileInfo filePath, IReadOnlyList<PageTemplateAreaInfo> areaInfos)
    {
        FilePath = filePath;
        AreaInfos = areaInfos.ToArray();
    }

    public FileInfo FilePath { get; }

    public string FileName => FilePath.Name;

    public string UIName => Path.GetFileNameWithoutExtension(FilePath.Name);

    /// <summary>The template's name (the file name without extension), as a page keeps it.</summary>
    public string Name => UIName;

    /// <summary>The layout's main template (page.html), which pages without a template of their own use.</summary>
    public bool GetIsDefault() => FilePath.Name.Equals(Core.Layout.PageTemplateFileName, StringComparison.OrdinalIgnoreCase);

    /// <summary>The areas in the order of the template.</summary>
    public PageTemplateAreaInfo[] AreaInfos { get; }
}
