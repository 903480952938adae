using NorvoFen.RuntimeBusinessLogic.Webbing.Editing;
using ZetaAsync;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;

public abstract partial class PageContentEntityBase : IOrderPosition
{
    /// <summary>Why the element is open in an editor (in memory only; a new element copies it from its neighbour).</summary>
    public EditingMode EditingMode { get; set; }

    /// <summary>Stores the element's order position (the whole row) as the information says.</summary>
    public void StoreOrderPosition(OrderPositionStoreInformation information)
    {
        var si = (information ?? new OrderPositionStoreInformation()).StoreInformationIntelligent;
        (information ?? new OrderPositionStoreInformation()).Run(() => Store(si));
    }
}
