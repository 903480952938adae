/*
 * Home operation for the UI. It supplies header text and a lazily created, reused home edit
 * control but no core image operation: UnderlyingImageOperation is always null, so callers reading
 * it must handle null.
 */
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Home;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public class HomeUIImageOperation(StoreController storeController) : BaseUIImageOperation(storeController)
{
    private HomeHeaderEditControl? _headerEditControl;
    
    public override string HeaderText => UIImageEditingResources.HomeUIImageOperation_HeaderText;
    public override IBaseHeaderEditControl HeaderEditControl => (_headerEditControl ??= new HomeHeaderEditControl());
    public override BaseImageOperation? UnderlyingImageOperation => null;
}
