using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Downloads project templates: newer versions of the templates the client has, or new ones.
    /// </summary>
    public sealed class ProjectTemplatesRestApiManager : BaseManager
    {
        public ProjectTemplatesRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public ProjectTemplateDownloadResponseApiModel CheckDownloadProjectTemplateSync(ProjectTemplateDownloadRequestApiModel request)
        {
            return RunSync(() => PostAsync<ProjectTemplateDownloadResponseApiModel>(@"project-templates/check-download", request, CancellationToken.None));
        }
    }
}
