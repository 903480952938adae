using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.AI;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// The AI functions of the backend, paid with the AI tokens of a licence.
    /// </summary>
    public sealed class AiRestApiManager : BaseManager
    {
        public AiRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public Task<AiTokenStatusResponseApiModel> GetTokenStatus(AiTokenStatusRequestApiModel request, CancellationToken cancellationToken = default)
        {
            return PostAsync<AiTokenStatusResponseApiModel>(@"ai/token-status", request, cancellationToken);
        }

        public Task<AiRunTestPromptResponseApiModel> RunTestPrompt(AiRunTestPromptRequestApiModel request, CancellationToken cancellationToken = default)
        {
            return PostAsync<AiRunTestPromptResponseApiModel>(@"ai/test-prompt", request, cancellationToken);
        }

        public Task<AiFeaturePreflightResponseApiModel> GetFeaturePreflight(AiFeaturePreflightRequestApiModel request, CancellationToken cancellationToken = default)
        {
            return PostAsync<AiFeaturePreflightResponseApiModel>(@"ai/feature-preflight", request, cancellationToken);
        }

        public Task<AiGenerateImageAltTextResponseApiModel> GenerateImageAltText(AiGenerateImageAltTextRequestApiModel request, CancellationToken cancellationToken = default)
        {
            return PostAsync<AiGenerateImageAltTextResponseApiModel>(@"ai/image-alt-text", request, cancellationToken);
        }
    }
}
