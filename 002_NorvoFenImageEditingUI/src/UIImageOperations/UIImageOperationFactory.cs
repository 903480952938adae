/*
 * Builds one instance of each editable operation, all sharing the given StoreController, in the
 * order crop, crop-zoom, rotate, sharpen, focus point. The array does not include the home
 * operation.
 */
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

internal static class UIImageOperationFactory
{
    public static BaseUIImageOperation[] CreateAll(StoreController storeController)
    {
        return
        [
            new CropUIImageOperation(storeController),
            new CropZoomUIImageOperation(storeController),
            new RotateUIImageOperation(storeController),
            new SharpenUIImageOperation(storeController),
            new FocusPointUIImageOperation(storeController),
        ];
    }
}
