using System.Globalization;
using System.Xml.Serialization;
using NorvoFen.ImageEditing.Core.ImageOperations;

namespace NorvoFen.ImageEditing.Core.Store;

/// <summary>
/// One stored image operation: the factory name of the operation and its parameters as invariant
/// text, so that the list can be written as XML and replayed on the original image later.
/// </summary>
public sealed class ImageOperationStoreInformation
{
    private BaseImageOperation? _operation;

    [XmlAttribute("operation")]
    public string OperationName { get; set; } = string.Empty;

    [XmlElement("parameter")]
    public List<ImageOperationStoreParameter> Parameters { get; set; } = [];

    /// <summary>
    /// An operation of the stored kind (not bound to a store), e.g. for IsSameType checks.
    /// </summary>
    [XmlIgnore]
    public BaseImageOperation Operation => _operation ??= ImageOperationFactory.Create(OperationName, null);

    public string? GetValue(string name)
        => Parameters.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))?.Value;

    public int GetInt32(string name, int defaultValue = 0)
        => int.TryParse(GetValue(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

    public float GetSingle(string name, float defaultValue = 0f)
        => float.TryParse(GetValue(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

    public ImageOperationStoreInformation SetValue(string name, IFormattable value)
    {
        Parameters.RemoveAll(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        Parameters.Add(new ImageOperationStoreParameter { Name = name, Value = value.ToString(null, CultureInfo.InvariantCulture) });
        return this;
    }
}

public sealed class ImageOperationStoreParameter
{
    [XmlAttribute("name")]
    public string Name { get; set; } = string.Empty;

    [XmlAttribute("value")]
    public string? Value { get; set; }
}
