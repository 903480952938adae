/*
 * Normalizes font-size text typed into a property grid into a number followed by an optional CSS
 * unit. ConvertFrom sends strings through ensureValidFontSizeFormat, which trims stray
 * punctuation, strips a recognised unit suffix, parses the rest with invariant culture and
 * rebuilds the text. IsValid checks text through FontTools instead. No list of standard values is
 * offered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public sealed class ProducerFontSizeConverter : TypeConverter
{
	#region Public methods
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		return destinationType == typeof(string);
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		if (sourceType == typeof(string)) return true;
		if (sourceType == typeof(int)) return true;
		if (sourceType == typeof(double)) return true;
		if (sourceType == typeof(float)) return true;
		return false;
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		object result = base.ConvertTo(context, culture, value, destinationType);
		return result;
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		object result = null;
		// A null value matches neither branch and yields null. Non-string values go to the base
		// converter.
		if (value is string v)
		{
			result = ensureValidFontSizeFormat(v);
		}
		else if (value != null)
		{
			result = base.ConvertFrom(context, culture, value);
		}
		return result;
	}

	private string ensureValidFontSizeFormat(string s)
	{
		// Trims whitespace, then trailing dots and commas, then whitespace again, so " 12px. "
		// becomes "12px". Null or blank input is returned as it is.
		string trimIntelli(string i)
		{
			if (!string.IsNullOrWhiteSpace(i)) return i.Trim().TrimEnd('.', ',').Trim();
			return i;
		}
		if (string.IsNullOrWhiteSpace(s)) return string.Empty;
		s = trimIntelli(s);
		// Units are tried in descending string order. If both "em" and "rem" are allowed, "rem" is
		// tested first, so "2rem" is not read as "2r" plus "em".
		List<string> allowed = CssUnitHelper.AllowedCssUnits.OrderByDescending(i => i).ToList();
		string nUnit = string.Empty;
		foreach (string unit in allowed)
		{
			if (s.EndsWithNoCase(unit))
			{
				s = s[..^unit.Length];
				nUnit = unit;
				break;
			}
		}
		s = trimIntelli(s);
		if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
		{
			return string.Empty;
		}
		// The unit is written as spelled in the allowed list, not as typed. With "px" allowed,
		// "12.50 PX" gives "12.5px". Text whose number part doesn't parse, such as "1,5em", yields
		// an empty string.
		return string.Format(CultureInfo.InvariantCulture, "{0}{1}", number, nUnit);
	}

	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
	{
		return false;
	}

	public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
	{
		return false;
	}

	public override bool IsValid(ITypeDescriptorContext context, object value)
	{
		if (value is not string val) return false;
		if (string.IsNullOrEmpty(val)) return true;
		return FontTools.IsValidFontSize(val.Trim(), out string normalized) && !string.IsNullOrEmpty(normalized);
	}
	#endregion
}
