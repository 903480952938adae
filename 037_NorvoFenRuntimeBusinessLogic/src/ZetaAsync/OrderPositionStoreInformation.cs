using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace ZetaAsync
{
    /// <summary>
    /// How an item stores its order position: right away or on the thread queue
    /// (<see cref="AsynchronousMode"/>), what runs after it was stored, and the project, shop and
    /// flavours it is stored for.
    /// </summary>
    public sealed class OrderPositionStoreInformation
    {
        public AsynchronousMode AsynchronousMode { get; set; }

        /// <summary>
        /// Runs after the position was stored (on the thread that stored it).
        /// </summary>
        public ThreadQueuePostExecuteCallback? PostExecuteCallback { get; set; }

        public StoreInformation? StoreInformation { get; set; }

        public WebProject? WebProject { get; set; }

        public ShopContext? ShopContext { get; set; }
    }
}
