using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Browses and searches the stock image library of the backend.
    /// </summary>
    public sealed class StockImagesRestApiManager : BaseManager
    {
        public StockImagesRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public Task<StockImagesCategoriesResult> GetCategories(StockImagesCategoriesInformation information, CancellationToken cancellationToken = default)
        {
            return PostAsync<StockImagesCategoriesResult>(@"stock-images/categories", information, cancellationToken);
        }

        public Task<StockImagesPhotosResult> GetPhotos(StockImagesPhotosInformation information, CancellationToken cancellationToken = default)
        {
            return PostAsync<StockImagesPhotosResult>(@"stock-images/photos", information, cancellationToken);
        }

        public Task<StockImagesPhotosResult> SearchPhotos(StockImagesSearchInformation information, CancellationToken cancellationToken = default)
        {
            return PostAsync<StockImagesPhotosResult>(@"stock-images/search", information, cancellationToken);
        }
    }
}
