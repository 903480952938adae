using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Downloading;

/// <summary>The program's article group download: true when a newer version of the group was installed.</summary>
public interface IArticleGroupDownloadProcessImplementer
{
    bool CheckDownloadArticleGroup(WebProject webProject, ArticleGroup articleGroup, Cancelable cancelable);
}
