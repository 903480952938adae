/*
 * Crop-and-zoom operation for the UI. Its header edit control is created once, on first access,
 * but each read of UnderlyingImageOperation makes a new factory call with the key "cropzoom".
 */
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderEditControls.CropZoom;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public class CropZoomUIImageOperation(StoreController storeController) : BaseUIImageOperation(storeController)
{
    private CropZoomHeaderEditControl? _headerEditControl;
    
    public override string HeaderText => UIImageEditingResources.CropZoomUIImageOperation_HeaderText;
    public override IBaseHeaderEditControl HeaderEditControl => _headerEditControl ??= new CropZoomHeaderEditControl();

    public override BaseImageOperation UnderlyingImageOperation =>
        ImageOperationFactory.Create("cropzoom", this.StoreController);
}
