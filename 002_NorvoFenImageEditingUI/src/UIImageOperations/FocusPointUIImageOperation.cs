/*
 * Focus-point operation for the UI. It takes its header text from the
 * FocusUIImageOperation_HeaderText resource and reuses a lazily created edit control, and every
 * read of UnderlyingImageOperation calls the factory with the key "focuspoint".
 */
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderEditControls.FocusPoint;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public class FocusPointUIImageOperation(StoreController storeController) : BaseUIImageOperation(storeController)
{
    private FocusPointHeaderEditControl? _headerEditControl;
    
    public override string HeaderText => UIImageEditingResources.FocusUIImageOperation_HeaderText;
    public override IBaseHeaderEditControl HeaderEditControl => _headerEditControl ??= new FocusPointHeaderEditControl();

    public override BaseImageOperation UnderlyingImageOperation =>
        ImageOperationFactory.Create("focuspoint", this.StoreController) ;
}
