using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;

/// <summary>
/// Page content is ordered by hand among its siblings: a moved element stores its new position as
/// the store information says (right away or on the thread queue, for the flavours named, else all).
/// </summary>
public abstract partial class PageContentEntityBase : IOrderPosition
{
    public void StoreOrderPosition(OrderPositionStoreInformation information) =>
        OrderPositionHelper.SafeStoreOrderPosition(information, () => Store(information?.StoreInformation ?? StoreInformation.All));
}
