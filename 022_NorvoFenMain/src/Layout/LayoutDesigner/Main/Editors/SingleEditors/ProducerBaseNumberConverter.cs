using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	/// <summary>
	/// Base of the designer's number converters (as the framework's BaseNumberConverter): text is
	/// read with the number format of the culture given ("0x…"/"&amp;h…" as hexadecimal where the
	/// converter allows it), a number is written with that format; the derived converter names
	/// its type and does the parsing and formatting.
	/// </summary>
	public abstract class ProducerBaseNumberConverter : TypeConverter
	{
		internal abstract bool AllowHex { get; }

		internal abstract Type TargetType { get; }

		internal abstract object FromString(string value, int radix);

		internal abstract object FromString(string value, NumberFormatInfo formatInfo);

		internal abstract object FromString(string value, CultureInfo culture);

		internal abstract string ToString(object value, NumberFormatInfo formatInfo);

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is not string s)
				return base.ConvertFrom(context, culture, value);

			string text = s.Trim();
			try
			{
				if (AllowHex && (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) || text.StartsWith("&h", StringComparison.OrdinalIgnoreCase)))
					return FromString(text.Substring(2), 16);
				if (AllowHex && text.StartsWith("#", StringComparison.Ordinal))
					return FromString(text.Substring(1), 16);

				culture ??= CultureInfo.CurrentCulture;
				NumberFormatInfo formatInfo = (NumberFormatInfo)culture.GetFormat(typeof(NumberFormatInfo));
				return formatInfo != null ? FromString(text, formatInfo) : FromString(text, culture);
			}
			catch (Exception ex)
			{
				throw new FormatException($"„{text}“ ist kein gültiger Wert für {TargetType.Name}.", ex);
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException(nameof(destinationType));

			if (destinationType == typeof(string) && value != null && TargetType.IsInstanceOfType(value))
			{
				culture ??= CultureInfo.CurrentCulture;
				NumberFormatInfo formatInfo = (NumberFormatInfo)culture.GetFormat(typeof(NumberFormatInfo));
				return ToString(value, formatInfo ?? NumberFormatInfo.CurrentInfo);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
