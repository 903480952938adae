/*
 * Shows and parses opacity values as whole percentages such as "40%". Typed text is clamped to the
 * range of the layout configuration item behind the edited property. The limits are read on each
 * call through getMinMaxPercentages from the item's MinValue and MaxValue. For that,
 * context.Instance must be a BaseLayoutConfigurationDesignerGridProvider and the property must
 * carry the unique-ID attribute.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using JetBrains.Annotations;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;

public class ProducerOpacityConverter : TypeConverter
{
	#region Public methods
	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	public override bool CanConvertTo(
		[CanBeNull] ITypeDescriptorContext context,
		[CanBeNull] Type destinationType)
	{
		return destinationType == typeof(string);
	}

	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		if (sourceType == typeof(string)) return true;
		if (sourceType == typeof(int)) return true;
		return false;
	}

	/// <include file="..\..\..\..\..\Global.xml" path="Global/Content/Member[@name='ExceptionsDocumented']/*" />
	public override object ConvertTo(
		[CanBeNull] ITypeDescriptorContext context,
		[CanBeNull] CultureInfo culture,
		[CanBeNull] object value,
		[CanBeNull] Type destinationType)
	{
		if (destinationType == typeof(string))
		{
			int v;
			if (value is int i)
			{
				v = i;
			}
			else
			{
				return base.ConvertTo(context, culture, value, destinationType);
			}

			// Only int values get a percent sign here. Other values, strings included, go to the
			// base converter.
			return $"{v}%";
		}

		return base.ConvertTo(context, culture, value, destinationType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		int v;
		if (value == null) return null;
		if (value is string s)
		{
			// TrimEnd removes every trailing percent sign, so "50%%" is parsed as 50.
			s = s.TrimEnd('%');
			if (ConvertHelper.IsInt32(s, CultureInfo.InvariantCulture))
			{
				getMinMaxPercentages(
					context, out int minPercentages, out int maxPercentages);

				int val = ConvertHelper.ToInt32(s, CultureInfo.InvariantCulture);

				// With a range of 10 to 80, "95%" becomes "80%" and "5" becomes "10%".
				if (val < minPercentages)
				{
					val = minPercentages;
				}

				if (val > maxPercentages)
				{
					val = maxPercentages;
				}

				return $"{val}%";
			}

			//If value cannot be stored in Int32, reset to minimum value.
			getMinMaxPercentages(
				context, out int minPercentagesx, out int _);

			// A string that isn't an Int32, such as "abc", resets to the minimum. With a minimum
			// of 10 this gives "10%".
			return $"{minPercentagesx}%";
		}

		if (value is int i)
		{
			v = i;
		}
		else
		{
			return base.ConvertFrom(context, culture, value);
		}

		// Int inputs are formatted as they are, without reading or applying the range.
		return $"{v}%";
	}

	public override bool GetStandardValuesExclusive(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return false;
	}

	public override bool GetStandardValuesSupported(
		[CanBeNull] ITypeDescriptorContext context)
	{
		return false;
	}

	public override bool IsValid(
		[CanBeNull] ITypeDescriptorContext context,
		[CanBeNull] object value)
	{
		if (value is not string s) return false;
		// Text without a trailing percent sign is invalid, even if it is a number in range.
		if (s.EndsWith("%"))
		{
			int percentages = ConvertHelper.ToInt32(s.TrimEnd('%'));

			getMinMaxPercentages(
				context, out int minPercentages, out int maxPercentages);

			return percentages >= minPercentages && percentages <= maxPercentages;
		}

		return false;
	}
	#endregion

	#region Private methods
	private void getMinMaxPercentages(
		[CanBeNull] ITypeDescriptorContext context,
		out int min, out int max)
	{
		RuntimeBusinessLogic.Layouts.Configuration.BaseLayoutConfigurationDesignerGridProvider designerGridProvider = (RuntimeBusinessLogic.Layouts.Configuration.BaseLayoutConfigurationDesignerGridProvider)context.Instance;
		RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItemUniqueIDAttribute a = RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItemUniqueIDAttribute.GetAttribute(context.PropertyDescriptor?.Attributes);
		RuntimeBusinessLogic.Layouts.Configuration.LayoutConfigurationItem configItem = designerGridProvider.GetItemByUniqueID(a.UniqueID);

		// Percent signs are stripped from both limits, with 0 and 100 passed as the defaults for
		// the minimum and maximum.
		min = ConvertHelper.ToInt32(
			configItem.MinValue.TrimEnd('%'), 0);
		max = ConvertHelper.ToInt32(
			configItem.MaxValue.TrimEnd('%'), 100);
	}
	#endregion
}
