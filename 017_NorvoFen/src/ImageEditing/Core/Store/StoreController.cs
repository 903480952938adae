using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using NorvoFen.ImageEditing.Core.ImageOperations;

namespace NorvoFen.ImageEditing.Core.Store;

/// <summary>
/// The operation to run on top of the stored ones: replayed in place of a stored operation of the
/// same kind, or after all stored ones.
/// </summary>
public sealed class AdditionalActionToPerform
{
    public BaseImageOperation? Operation { get; set; }

    public Func<Image, Image?>? Action { get; set; }
}

/// <summary>
/// Keeps the list of image operations applied to an image (at most one of each kind, in the order
/// first applied) and replays them on the original image.
/// </summary>
public sealed class StoreController
{
    private readonly List<ImageOperationStoreInformation> _informations = [];

    public StoreController SetAllStoredImageOperations(ImageOperationStoreInformation[]? informations)
    {
        lock (_informations)
        {
            _informations.Clear();
            if (informations != null) _informations.AddRange(informations.Where(i => i != null));
        }

        return this;
    }

    public ImageOperationStoreInformation[] GetAllStoredImageOperations()
    {
        lock (_informations)
        {
            return _informations.ToArray();
        }
    }

    public void Clear()
    {
        lock (_informations)
        {
            _informations.Clear();
        }
    }

    /// <summary>
    /// The stored information of the operation type, or null.
    /// </summary>
    public ImageOperationStoreInformation? FindInformation(Type operationType)
    {
        var name = ImageOperationFactory.GetName(operationType);
        lock (_informations)
        {
            return _informations.FirstOrDefault(i => string.Equals(i.OperationName, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Replaces the stored information of the same operation in place, or adds it at the end.
    /// </summary>
    internal void StoreInformation(ImageOperationStoreInformation information)
    {
        lock (_informations)
        {
            var index = _informations.FindIndex(i => string.Equals(i.OperationName, information.OperationName, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                _informations[index] = information;
            }
            else
            {
                _informations.Add(information);
            }
        }
    }

    /// <summary>
    /// Applies the stored operations that pass the filter to the image, in their order; the
    /// additional action runs in place of the stored operation of its kind, or at the end. Returns
    /// a new image; the given one stays with the caller.
    /// </summary>
    public Image ReplayStoredImageOperations(Image image, bool useEmbeddedColorManagement, AdditionalActionToPerform? additionalAction = null, Func<ImageOperationStoreInformation, bool>? filter = null)
    {
        ArgumentNullException.ThrowIfNull(image);

        var current = image;
        var additionalDone = additionalAction?.Action == null;

        foreach (var information in GetAllStoredImageOperations())
        {
            if (!additionalDone && additionalAction!.Operation != null && information.Operation.IsSameType(additionalAction.Operation))
            {
                current = next(image, current, additionalAction.Action!(current));
                additionalDone = true;
                continue;
            }

            if (filter != null && !filter(information)) continue;

            var operation = ImageOperationFactory.Create(information.OperationName, this);
            current = next(image, current, operation.Replay(current, information, useEmbeddedColorManagement));
        }

        if (!additionalDone)
        {
            current = next(image, current, additionalAction!.Action!(current));
        }

        return ReferenceEquals(current, image) ? (Image)image.Clone() : current;
    }

    /// <summary>
    /// Disposes an intermediate image once the next step made a new one (never the caller's).
    /// </summary>
    private static Image next(Image original, Image current, Image? result)
    {
        if (result == null || ReferenceEquals(result, current)) return current;
        if (!ReferenceEquals(current, original)) current.Dispose();
        return result;
    }

    public static string SerializeToXml(ImageOperationStoreInformation[]? informations)
    {
        using var writer = new StringWriter();
        new XmlSerializer(typeof(ImageOperationStoreInformation[]), new XmlRootAttribute("imageOperations")).Serialize(writer, informations ?? []);
        return writer.ToString();
    }

    /// <summary>
    /// Reads what SerializeToXml wrote; null for empty text.
    /// </summary>
    public static ImageOperationStoreInformation[]? DeserializeFromXml(string? xml)
    {
        if (string.IsNullOrWhiteSpace(xml)) return null;

        using var reader = XmlReader.Create(new StringReader(xml!));
        return (ImageOperationStoreInformation[]?)new XmlSerializer(typeof(ImageOperationStoreInformation[]), new XmlRootAttribute("imageOperations")).Deserialize(reader);
    }
}

/// <summary>
/// Edits of stored operation lists.
/// </summary>
public static class OperationIntelligence
{
    public static ImageOperationStoreInformation[] StripResizeInformations(ImageOperationStoreInformation[]? informations)
        => strip(informations, typeof(ResizeImageOperation));

    /// <summary>
    /// Removes the rotations and gives their sum in degrees.
    /// </summary>
    public static ImageOperationStoreInformation[] StripRotateInformations(ImageOperationStoreInformation[]? informations, out int totalDegrees)
    {
        totalDegrees = (informations ?? []).Where(isOfType(typeof(RotateImageOperation))).Sum(RotateImageOperation.ReadDegrees);
        return strip(informations, typeof(RotateImageOperation));
    }

    private static ImageOperationStoreInformation[] strip(ImageOperationStoreInformation[]? informations, Type type)
        => (informations ?? []).Where(i => !isOfType(type)(i)).ToArray();

    private static Func<ImageOperationStoreInformation, bool> isOfType(Type type)
        => i => string.Equals(i.OperationName, ImageOperationFactory.GetName(type), StringComparison.OrdinalIgnoreCase);
}
