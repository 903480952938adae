using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Downloads article groups: newer versions of the article groups the client has, or new ones.
    /// </summary>
    public sealed class ArticleGroupsRestApiManager : BaseManager
    {
        public ArticleGroupsRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public ArticleGroupDownloadResponseApiModel CheckDownloadArticleGroupSync(ArticleGroupDownloadRequestApiModel request)
        {
            return RunSync(() => PostAsync<ArticleGroupDownloadResponseApiModel>(@"article-groups/check-download", request, CancellationToken.None));
        }
    }
}
