using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>
/// A layout: the folder a project's pages are rendered with.
/// <list type="bullet">
/// <item><c>layout.json</c>: its configuration (<see cref="LayoutConfiguration"/>);</item>
/// <item><c>templates/page.html</c>: the page template (<see cref="PageTemplateFilePath"/>);</item>
/// <item><c>css/</c>, <c>images/</c> ...: its files, copied with the output;</item>
/// <item><c>variants/&lt;name&gt;/variants.json</c>: its variants (values of the configuration items);</item>
/// <item><c>article-styles/&lt;name&gt;/widget.json</c>: its article styles.</item>
/// </list>
/// </summary>
public sealed partial class Layout
{
    public const string TemplatesFolderName = @"templates";
    public const string PageTemplateFileName = @"page.html";
    public const string VariantsFolderName = @"variants";
    public const string ArticleStylesFolderName = @"article-styles";

    private LayoutConfiguration? _configuration;

    public Layout(DirectoryInfo baseFolderPath)
        : this(baseFolderPath, FolderScope.Undefined)
    {
    }

    public Layout(DirectoryInfo baseFolderPath, FolderScope scope)
    {
        BaseFolderPath = baseFolderPath ?? throw new ArgumentNullException(nameof(baseFolderPath));
        Scope = scope;
    }

    public DirectoryInfo BaseFolderPath { get; }

    /// <summary>Where the layout was found.</summary>
    public FolderScope Scope { get; set; }

    public string FolderName => BaseFolderPath.Name;

    /// <summary>The name the project's settings select the layout by: its folder name.</summary>
    public string FolderNameIntelligent =>
        new DirectoryInfo(BaseFolderPath.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)).Name;

    public string Name => string.IsNullOrWhiteSpace(configurationOrNull?.Name) ? FolderNameIntelligent : configurationOrNull!.Name!;

    /// <summary>The configuration (layout.json), read once; throws when it is missing or broken.</summary>
    public LayoutConfiguration Configuration =>
        _configuration ??= LayoutConfiguration.Load(new FileInfo(Path.Combine(BaseFolderPath.FullName, LayoutConfiguration.FileName)), this);

    public FileInfo PageTemplateFilePath => new(Path.Combine(BaseFolderPath.FullName, TemplatesFolderName, PageTemplateFileName));

    public DirectoryInfo VariantsFolderPath => new(Path.Combine(BaseFolderPath.FullName, VariantsFolderName));

    public DirectoryInfo ArticleStylesFolderPath => new(Path.Combine(BaseFolderPath.FullName, ArticleStylesFolderName));

    /// <summary>
    /// True when the layout can't be used as it is (no layout.json or no page template), e.g. a
    /// folder made for a layout that still has to be downloaded.
    /// </summary>
    public bool IsLayoutIncomplete() => !IsLayoutFolder(BaseFolderPath) || !PageTemplateFilePath.Exists;

    /// <summary>The folder of the inline editing files: the layout's own one, else the program's.</summary>
    public DirectoryInfo GetInlineEditingFolder(DirectoryInfo defaultInlineEditingFolder)
    {
        var own = new DirectoryInfo(Path.Combine(BaseFolderPath.FullName, @"inline-editing"));
        return own.Exists ? own : defaultInlineEditingFolder;
    }

    /// <summary>A folder holds a layout when it has a layout.json.</summary>
    public static bool IsLayoutFolder(DirectoryInfo folderPath) =>
        File.Exists(Path.Combine(folderPath.FullName, LayoutConfiguration.FileName));

    private LayoutConfiguration? configurationOrNull
    {
        get
        {
            try
            {
                return IsLayoutFolder(BaseFolderPath) ? Configuration : null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }

    public override string ToString() => $"{FolderNameIntelligent} ({Scope})";
}
