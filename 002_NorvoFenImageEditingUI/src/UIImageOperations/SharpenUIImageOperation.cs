/*
 * Sharpen operation for the UI. Its edit control is created once on first access and then reused,
 * and every read of UnderlyingImageOperation calls ImageOperationFactory.Create with the key
 * "sharpen".
 */
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Sharpen;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public class SharpenUIImageOperation(StoreController storeController) : BaseUIImageOperation(storeController)
{
    private SharpenHeaderEditControl? _headerEditControl;
    
    public override string HeaderText => UIImageEditingResources.SharpenUIImageOperation_HeaderText;
    public override IBaseHeaderEditControl HeaderEditControl => _headerEditControl ??= new SharpenHeaderEditControl();

    public override BaseImageOperation UnderlyingImageOperation =>
        ImageOperationFactory.Create("sharpen", this.StoreController);
}
