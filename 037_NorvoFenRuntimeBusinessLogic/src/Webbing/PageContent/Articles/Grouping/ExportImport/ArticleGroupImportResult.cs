using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;

/// <summary>What an import of an article group made in the project.</summary>
public class ArticleGroupImportResult
{
    public WebContainerCollection ImportedContainers { get; } = new();

    public WebImageAssetCollection ImportedImages { get; } = new();

    public List<WebFileAsset> ImportedFiles { get; } = new();

    public List<WebAssetCategory> ImportedAssetCategories { get; } = new();
}
