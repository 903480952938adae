using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

/// <summary>How the shop's lists write amounts.</summary>
public static class ShopHelper
{
    private static readonly CultureInfo German = CultureInfo.GetCultureInfo(@"de-DE");

    /// <summary>An amount with two decimals as the lists show it, e.g. 1234.5 → "1.234,50" (the caller adds the currency).</summary>
    public static string FormatCurrency(decimal value) => value.ToString("N2", German);
}
