using System.ComponentModel;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// Marks a property that a layout designer grid shows for one <see cref="LayoutConfigurationItem"/>
/// with the item's <see cref="LayoutConfigurationItem.UniqueID"/>, so that an editor or converter of the
/// property finds its item again (<see cref="GetAttribute"/> on the property descriptor's attributes).
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public sealed class LayoutConfigurationItemUniqueIDAttribute : Attribute
{
    public LayoutConfigurationItemUniqueIDAttribute(string? uniqueID)
    {
        UniqueID = uniqueID;
    }

    public string? UniqueID { get; }

    /// <summary>The attribute among the given ones; null when there is none (or no attributes).</summary>
    public static LayoutConfigurationItemUniqueIDAttribute? GetAttribute(AttributeCollection? attributes) =>
        attributes?[typeof(LayoutConfigurationItemUniqueIDAttribute)] as LayoutConfigurationItemUniqueIDAttribute;
}
