using System.Drawing;
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.ImageEditing.Core.ImageOperations;

/// <summary>
/// What applying an operation does with the store: the preview behaviour (Replace) leaves the
/// store as it is; every other one stores the operation's information, in place of an earlier one
/// of the same kind or at the end. ApplyStoreInformationTemporarily stores too: the scale dialog
/// hands the stored list, with its resize, back as the record that later edits replay.
/// </summary>
public enum ImageOperationApplyStoreBehaviour
{
    Replace = 0,

    Store = 1,
    ApplyStoreInformationTemporarily = Store,
    ReplaceOrAdd = Store,
    ReplayAndStore = Store,
    PersistOperationInStoreInformation = Store,
    StoreJustInformation = Store,
    ChangeRotateInformations = Store,
    DoNotFillStore = Store,
}

/// <summary>
/// An image operation. Applying it gives a new image (the given one stays with the caller) and,
/// as the behaviour says, stores its parameters in the store controller it belongs to.
/// </summary>
public abstract class BaseImageOperation(StoreController? storeController)
{
    public StoreController? StoreController { get; } = storeController;

    public bool IsSameType(BaseImageOperation? other) => other != null && other.GetType() == GetType();

    /// <summary>Whether the operation is of the given operation type.</summary>
    public bool IsSameType(Type? operationType) => operationType != null && operationType == GetType();

    /// <summary>
    /// Applies the operation with stored parameters, without storing again.
    /// </summary>
    internal abstract Image? Replay(Image image, ImageOperationStoreInformation information, bool useEmbeddedColorManagement);

    protected ImageOperationStoreInformation NewInformation() => new() { OperationName = ImageOperationFactory.GetName(GetType()) };

    protected void Store(ImageOperationStoreInformation information, ImageOperationApplyStoreBehaviour behaviour)
    {
        if (behaviour != ImageOperationApplyStoreBehaviour.Replace) StoreController?.StoreInformation(information);
    }
}

public static class ImageOperationFactory
{
    private static readonly (string Name, Type Type, Func<StoreController?, BaseImageOperation> Create)[] _operations =
    [
        ("crop", typeof(CropImageOperation), s => new CropImageOperation(s)),
        ("cropzoom", typeof(CropZoomImageOperation), s => new CropZoomImageOperation(s)),
        ("rotate", typeof(RotateImageOperation), s => new RotateImageOperation(s)),
        ("sharpen", typeof(SharpenImageOperation), s => new SharpenImageOperation(s)),
        ("focuspoint", typeof(FocusPointImageOperation), s => new FocusPointImageOperation(s)),
        ("resize", typeof(ResizeImageOperation), s => new ResizeImageOperation(s)),
        ("filter", typeof(FilterImageOperation), s => new FilterImageOperation(s)),
        ("frame", typeof(FrameImageOperation), s => new FrameImageOperation(s)),
    ];

    /// <summary>
    /// The operation of the name ("crop", "cropzoom", "rotate", "sharpen", "focuspoint", "resize",
    /// "filter", "frame"), bound to the store controller.
    /// </summary>
    public static BaseImageOperation Create(string name, StoreController? storeController)
    {
        var entry = _operations.FirstOrDefault(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
        return entry.Create?.Invoke(storeController) ?? throw new ArgumentOutOfRangeException(nameof(name), name, "Unbekannte Bildoperation.");
    }

    public static string GetName(Type operationType)
        => _operations.FirstOrDefault(o => o.Type == operationType).Name ?? throw new ArgumentOutOfRangeException(nameof(operationType), operationType, "Unbekannte Bildoperation.");
}
