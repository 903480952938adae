using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace ZetaAsync;

/// <summary>
/// How a changed order position is stored (<see cref="IOrderPosition.StoreOrderPosition"/>): now or
/// on a worker thread, with which store information, in which project or shop.
/// Lies in 037 because it names 037's types (the namespace is the callers').
/// </summary>
public class OrderPositionStoreInformation
{
    public AsynchronousMode AsynchronousMode { get; set; }

    /// <summary>Null: <see cref="StoreInformation.All"/>.</summary>
    public StoreInformation? StoreInformation { get; set; }

    public WebProject? WebProject { get; set; }

    public ShopContext? ShopContext { get; set; }

    /// <summary>Called after the position was stored.</summary>
    public ThreadQueuePostExecuteCallback? PostExecuteCallback { get; set; }

    public StoreInformation StoreInformationIntelligent => StoreInformation ?? StoreInformation.All;

    /// <summary>Runs the store as <see cref="AsynchronousMode"/> says (asynchronously through the thread pool's queue), then the callback.</summary>
    public void Run(Action store) =>
        ThreadPoolManager.Instance.QueueWorkItem(@"Reihenfolge speichern", AsynchronousMode, p =>
        {
            store();
            PostExecuteCallback?.Invoke(p);
        });
}
