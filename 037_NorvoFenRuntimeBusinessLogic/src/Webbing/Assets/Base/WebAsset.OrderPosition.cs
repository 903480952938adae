using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

/// <summary>
/// Assets are ordered by hand in their category (the image list is reordered by dragging): a moved
/// asset stores its new position as the store information says (right away or on the thread queue).
/// </summary>
public abstract partial class WebAsset : IOrderPosition
{
    public void StoreOrderPosition(OrderPositionStoreInformation information) =>
        OrderPositionHelper.SafeStoreOrderPosition(information, () => Store(information?.StoreInformation ?? StoreInformation.All));
}
