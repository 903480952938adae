using System.ComponentModel;
using System.Reflection;

namespace NorvoFen.RuntimeGui.MiscTools;

/// <summary>
/// An enum value as a combo box item: shown by its [Description] (its name when it has none).
/// </summary>
public sealed class DescriptionEnabledEnumInComboBox
{
	public DescriptionEnabledEnumInComboBox(Enum value) => Value = value;

	public Enum Value { get; }

	public override string ToString() =>
		Value.GetType().GetField(Value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? Value.ToString();

	public override bool Equals(object obj) => obj is DescriptionEnabledEnumInComboBox other && Equals(Value, other.Value);

	public override int GetHashCode() => Value.GetHashCode();
}
