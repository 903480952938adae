/*
 * Holds view models for the article style editor. ArticleStyleEditFieldItem presents one field
 * definition at a tree depth. ArticleStyleEditPropertyRow wraps one PropertyDescriptor on a target
 * object: it sorts the property type into editor kinds and turns values into invariant option keys
 * and display texts, and back again. Enum options use the numeric value as the key; other select
 * options come from the property's TypeConverter standard values.
 */
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Edit;

internal sealed class ArticleStyleEditFieldItem
{
	public required WebStyleFieldDefinitionBase Field { get; init; }

	public WebStyleFieldDefinitionBase? Parent { get; init; }

	public int Level { get; init; }

	public string Key => Field.ID.ToString(CultureInfo.InvariantCulture);

	/// <summary>
	/// Indents 18px per level, and negative levels are treated as 0. For example, Level 2 gives
	/// "padding-left: 36px".
	/// </summary>
	public string IndentStyle => $"padding-left: {Math.Max(0, Level) * 18}px";

	public string Name => string.IsNullOrWhiteSpace(Field.Name) ? "(ohne Name)" : Field.Name;

	public string TypeName => Field.TypeAsString;
}

internal sealed class ArticleStyleEditPropertyRow
{
	public ArticleStyleEditPropertyRow(object target, PropertyDescriptor descriptor)
	{
		Target = target;
		Descriptor = descriptor;
	}

	public object Target { get; }

	public PropertyDescriptor Descriptor { get; }

	public string Name => Descriptor.Name;

	public string DisplayName => string.IsNullOrWhiteSpace(Descriptor.DisplayName) ? Descriptor.Name : Descriptor.DisplayName;

	public string Category => string.IsNullOrWhiteSpace(Descriptor.Category) ? "Allgemein" : Descriptor.Category;

	public string Description => Descriptor.Description;

	public Type PropertyType => Descriptor.PropertyType;

	/// <summary>
	/// Unwraps Nullable&lt;T&gt;, so an int? property is classified like int.
	/// </summary>
	public Type EffectiveType => Nullable.GetUnderlyingType(PropertyType) ?? PropertyType;

	/// <summary>
	/// True for Nullable&lt;T&gt; and reference types. For example, int is false, while int? and
	/// string are true.
	/// </summary>
	public bool CanBeEmpty => Nullable.GetUnderlyingType(PropertyType) is not null || !PropertyType.IsValueType;

	public bool IsBoolean => EffectiveType == typeof(bool);

	public bool IsNullableBoolean => Nullable.GetUnderlyingType(PropertyType) == typeof(bool);

	/// <summary>
	/// Flags enums are kept apart from IsEnum, so they are not offered as single-choice select
	/// options.
	/// </summary>
	public bool IsFlagsEnum => EffectiveType.IsEnum && EffectiveType.IsDefined(typeof(FlagsAttribute), false);

	public bool IsEnum => EffectiveType.IsEnum && !IsFlagsEnum;

	public bool IsInteger =>
		EffectiveType == typeof(byte)
		|| EffectiveType == typeof(short)
		|| EffectiveType == typeof(int)
		|| EffectiveType == typeof(long)
		|| EffectiveType == typeof(sbyte)
		|| EffectiveType == typeof(ushort)
		|| EffectiveType == typeof(uint)
		|| EffectiveType == typeof(ulong);

	public bool IsFloatingPoint =>
		EffectiveType == typeof(decimal)
		|| EffectiveType == typeof(double)
		|| EffectiveType == typeof(float);

	/// <summary>
	/// A heuristic for strings: the name contains Text, Values or Default (ignoring case), or the
	/// current value has a newline or is longer than 80 characters.
	/// </summary>
	public bool IsMultiLineText =>
		EffectiveType == typeof(string)
		&& (
			Name.Contains("Text", StringComparison.OrdinalIgnoreCase)
			|| Name.Contains("Values", StringComparison.OrdinalIgnoreCase)
			|| Name.Contains("Default", StringComparison.OrdinalIgnoreCase)
			|| GetStringValue().Contains(Environment.NewLine, StringComparison.Ordinal)
			|| GetStringValue().Length > 80
		);

	public bool IsReadOnly => Descriptor.IsReadOnly;

	private TypeConverter Converter => Descriptor.Converter;

	/// <summary>
	/// Bool and flags enums are excluded even when their converter lists standard values. Plain
	/// enums also pass here, but SelectOptions serves EnumOptions for them first.
	/// </summary>
	private bool HasStandardValues => !IsBoolean && !IsFlagsEnum && Converter.GetStandardValuesSupported();

	public bool HasSelectOptions => IsEnum || HasStandardValues;

	public IEnumerable<ZpSelectOption> SelectOptions
	{
		get
		{
			if (IsEnum)
			{
				return EnumOptions;
			}

			return GetStandardValues()
				.Select(value => new ZpSelectOption(GetInvariantValue(value), GetDisplayValue(value)));
		}
	}

	/// <summary>
	/// Zero members such as None are dropped only for flags enums. For example, a member Red = 2
	/// becomes key "2", with its Description text or its name as the label.
	/// </summary>
	public IEnumerable<ZpSelectOption> EnumOptions => Enum.GetValues(EffectiveType)
		.Cast<object>()
		.Where(value => !IsFlagsEnum || Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0)
		.Select(value => new ZpSelectOption(Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture), GetEnumDisplayValue(value)));

	/// <summary>
	/// Formats with the invariant culture, so 1.5 always renders as "1.5".
	/// </summary>
	public string GetStringValue()
	{
		object? value = Descriptor.GetValue(Target);
		return value switch
		{
			null => string.Empty,
			IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
			_ => value.ToString() ?? string.Empty
		};
	}

	/// <summary>
	/// Returns keys in the same form as SelectOptions, so the current value can be matched to an
	/// option: numbers for enums and converter invariant strings otherwise.
	/// </summary>
	public string GetSelectValue()
	{
		object? value = Descriptor.GetValue(Target);
		if (value is null)
		{
			return string.Empty;
		}

		if (!IsEnum && !IsFlagsEnum)
		{
			return GetInvariantValue(value);
		}

		return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
	}

	public long GetEnumNumber()
	{
		object? value = Descriptor.GetValue(Target);
		return value is null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
	}

	public bool GetBooleanValue()
	{
		object? value = Descriptor.GetValue(Target);
		return value is bool booleanValue && booleanValue;
	}

	/// <summary>
	/// True only when every bit of the flag is set. With a current value of 5, "4" is true and "6"
	/// is false, and a flag of "0" is always true. Unparsable text or a null value gives false.
	/// </summary>
	public bool HasEnumFlag(string flagValue)
	{
		object? value = Descriptor.GetValue(Target);
		if (value is null || !long.TryParse(flagValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out long flag))
		{
			return false;
		}

		long current = Convert.ToInt64(value, CultureInfo.InvariantCulture);
		return (current & flag) == flag;
	}

	/// <summary>
	/// Resolves a key in this order: blank input becomes null when the type allows it, then an
	/// exact match against a standard value's key, then the converter's invariant parse, and
	/// finally the raw text.
	/// </summary>
	public object? ConvertFromSelectValue(string? value)
	{
		string text = value ?? string.Empty;
		if (string.IsNullOrWhiteSpace(text) && CanBeEmpty)
		{
			return null;
		}

		foreach (object standardValue in GetStandardValues())
		{
			if (GetInvariantValue(standardValue).Equals(text, StringComparison.Ordinal))
			{
				return standardValue;
			}
		}

		if (Converter.CanConvertFrom(typeof(string)))
		{
			return Converter.ConvertFromInvariantString(text);
		}

		return text;
	}

	private IEnumerable<object> GetStandardValues()
	{
		if (!HasStandardValues)
		{
			return Array.Empty<object>();
		}

		ICollection? standardValues = Converter.GetStandardValues();
		// Null entries are removed and the result is copied into an array, so it can be enumerated
		// many times.
		return standardValues?.Cast<object>().Where(value => value != null).ToArray() ?? Array.Empty<object>();
	}

	private string GetInvariantValue(object value)
	{
		if (Converter.CanConvertTo(typeof(string)))
		{
			return Converter.ConvertToInvariantString(value) ?? string.Empty;
		}

		return value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString() ?? string.Empty;
	}

	/// <summary>
	/// Unlike GetInvariantValue, this uses the converter's culture-sensitive ConvertToString,
	/// because the text is only shown and never parsed back.
	/// </summary>
	private string GetDisplayValue(object value)
	{
		if (value.GetType().IsEnum)
		{
			return GetEnumDisplayValue(value);
		}

		return Converter.CanConvertTo(typeof(string))
			? Converter.ConvertToString(value) ?? string.Empty
			: value.ToString() ?? string.Empty;
	}

	/// <summary>
	/// Uses the first non-blank Description attribute on the enum member, otherwise the name.
	/// Combined flag values such as "A, B" match no field and so fall back to the name.
	/// </summary>
	private static string GetEnumDisplayValue(object value)
	{
		string name = value.ToString() ?? string.Empty;
		FieldInfo? field = value.GetType().GetField(name);
		string? description = field?.GetCustomAttributes<DescriptionAttribute>(false)
			.Select(attribute => attribute.Description)
			.FirstOrDefault(text => !string.IsNullOrWhiteSpace(text));

		return string.IsNullOrWhiteSpace(description) ? name : description;
	}
}
