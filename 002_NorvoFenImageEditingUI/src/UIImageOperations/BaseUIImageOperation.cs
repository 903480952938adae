/*
 * Abstract base for an editing operation shown in the UI. It pairs the header text, the header
 * edit control and the core image operation, and it keeps the StoreController for subclasses to
 * use.
 */
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI.HeaderEditControls.Base;

namespace NorvoFen.ImageEditing.UI.UIImageOperations;

public abstract class BaseUIImageOperation
{
    protected BaseUIImageOperation(StoreController storeController)
    {
        this.StoreController = storeController;
    }
    
    protected StoreController StoreController { get; }
    
    public abstract string HeaderText { get; }
    public abstract IBaseHeaderEditControl HeaderEditControl { get; }
    public abstract BaseImageOperation UnderlyingImageOperation { get; }
}
