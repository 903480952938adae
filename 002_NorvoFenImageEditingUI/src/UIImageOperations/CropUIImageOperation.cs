/*
 * Crop operation for the UI. Its header edit control is created on first access and reused
 * afterwards, whereas UnderlyingImageOperation calls ImageOperationFactory.Create with the key
 * "crop" on every read.
 */
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Crop;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public class CropUIImageOperation(StoreController storeController) : BaseUIImageOperation(storeController)
{
    private CropHeaderEditControl? _headerEditControl;
    
    public override string HeaderText => UIImageEditingResources.CropUIImageOperation_HeaderText;
    public override IBaseHeaderEditControl HeaderEditControl => _headerEditControl ??= new CropHeaderEditControl();

    public override BaseImageOperation UnderlyingImageOperation =>
        ImageOperationFactory.Create("crop", this.StoreController) ;
}
