/*
 * Keeps shop money and measurement inputs within an inclusive range of 0 to 999999999999 by
 * reverting out-of-range edits in DevExpress value-changing events.
 */
using DevExpress.Blazor;

namespace NorvoFen.Main.Shop.UI.Common;

/// <summary>
/// Provides the business-admin numeric upper limit for visible online-shop local monetary and measurement fields.
/// </summary>
internal static class ShopNumericInputLimits
{
	public const decimal MinimumMoneyValue = 0m;

	public const decimal MaximumMoneyValue = 999999999999m;

	public const decimal MinimumMeasurementValue = 0m;

	public const decimal MaximumMeasurementValue = 999999999999m;

	/// <summary>
	/// Both bounds are inclusive, so 0 and 999999999999 pass, while -0.01 and 1000000000000 fail.
	/// </summary>
	public static bool IsValidMoneyValue(decimal value)
	{
		return value >= MinimumMoneyValue && value <= MaximumMoneyValue;
	}

	public static bool IsValidMeasurementValue(decimal value)
	{
		return value >= MinimumMeasurementValue && value <= MaximumMeasurementValue;
	}

	/// <summary>
	/// Writing OldValue back into NewValue makes the editor keep its previous value instead of the
	/// rejected one, and valid values pass through untouched.
	/// </summary>
	public static void RejectInvalidMoneyValue(ParameterValueChangingEventArgs<decimal> args)
	{
		if (!IsValidMoneyValue(args.NewValue))
		{
			args.NewValue = args.OldValue;
		}
	}

	public static void RejectInvalidMeasurementValue(ParameterValueChangingEventArgs<decimal> args)
	{
		if (!IsValidMeasurementValue(args.NewValue))
		{
			args.NewValue = args.OldValue;
		}
	}
}
