/*
 * Rotate operation for the UI. Its header edit control is built on first access and kept, while
 * UnderlyingImageOperation asks ImageOperationFactory for the "rotate" operation again on each
 * read.
 */
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Rotate;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public class RotateUIImageOperation(StoreController storeController) : BaseUIImageOperation(storeController)
{
    private RotateHeaderEditControl? _headerEditControl;
    
    public override string HeaderText => UIImageEditingResources.RotateUIImageOperation_HeaderText;
    public override IBaseHeaderEditControl HeaderEditControl => _headerEditControl ??= new RotateHeaderEditControl();

    public override BaseImageOperation UnderlyingImageOperation =>
        ImageOperationFactory.Create("rotate", this.StoreController);
}
