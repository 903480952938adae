using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Searches Unsplash photos through the backend.
    /// </summary>
    public sealed class UnsplashRestApiManager : BaseManager
    {
        public UnsplashRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        /// <summary>
        /// Without a query the backend lists the current photos; with one it searches.
        /// </summary>
        public Task<UnsplashPhotosResult> GetOrSearchPhotos(UnsplashSearchInformation information, CancellationToken cancellationToken = default)
        {
            return PostAsync<UnsplashPhotosResult>(@"unsplash/photos", information, cancellationToken);
        }
    }
}
