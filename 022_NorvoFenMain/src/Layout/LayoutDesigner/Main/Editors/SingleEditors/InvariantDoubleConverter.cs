/*
 * Converts doubles to and from text in the invariant culture, ignoring whichever culture, format
 * info or radix each override receives.
 */
using System;
using System.Globalization;

using NorvoFen;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	public class InvariantDoubleConverter : ProducerBaseNumberConverter
	{
		#region Overrides

		internal override bool AllowHex
		{
			get { return false; }
		}

		internal override Type TargetType
		{
			get { return typeof(double); }
		}

		internal override object FromString(string value, CultureInfo culture)
		{
			return Double.Parse(value, CultureInfo.InvariantCulture);
		}

		internal override object FromString(string value, NumberFormatInfo formatInfo)
		{
			// NumberStyles.Float rejects thousands separators, so "1,000.5" fails here even though
			// the culture overload accepts it.
			return Double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		internal override object FromString(string value, int radix)
		{
			// The radix is ignored, so the text is read as decimal.
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		internal override string ToString(object value, NumberFormatInfo formatInfo)
		{
			// The "R" format keeps enough digits that parsing the text gives back the same double.
			return ((double)value).ToString("R", CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
