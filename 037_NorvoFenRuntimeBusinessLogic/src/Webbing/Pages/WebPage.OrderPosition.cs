using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// Pages are ordered by hand among their siblings in the page tree: a moved page stores its new
/// position as the store information says (right away or on the thread queue).
/// </summary>
public partial class WebPage : IOrderPosition
{
    public void StoreOrderPosition(OrderPositionStoreInformation information) =>
        OrderPositionHelper.SafeStoreOrderPosition(information, () => Store(information?.StoreInformation ?? StoreInformation.All));
}
