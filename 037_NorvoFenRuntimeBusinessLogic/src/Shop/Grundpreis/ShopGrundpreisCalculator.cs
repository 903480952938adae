using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;

/// <summary>Calculates the unit price ("Grundpreis") of an article from its price and quantity.</summary>
public static class ShopGrundpreisCalculator
{
    /// <summary>
    /// The price per Basiseinheit of an article that costs <paramref name="price"/> for
    /// <paramref name="masseinheitValue"/> <paramref name="masseinheitUnit"/> (e.g. 2,49 for 250 g gives
    /// 9,96 per 1 kg), rounded to cents; null when a quantity is not above 0 or the units are unknown
    /// or of different groups.
    /// </summary>
    public static ShopCalculatedGrundpreis? CalculateGrundpreis(
        decimal price,
        string? currencyCode,
        decimal masseinheitValue,
        string? masseinheitUnit,
        decimal basiseinheitValue,
        string? basiseinheitUnit)
    {
        if (masseinheitValue <= 0 || basiseinheitValue <= 0) return null;
        var masse = ShopGrundpreisHelper.FindUnit(masseinheitUnit);
        var basis = ShopGrundpreisHelper.FindUnit(basiseinheitUnit);
        if (masse == null || basis == null || masse.Value.Group != basis.Value.Group) return null;

        var quantity = masseinheitValue * masse.Value.Unit.Factor;
        var basisQuantity = basiseinheitValue * basis.Value.Unit.Factor;
        var value = Math.Round(price / quantity * basisQuantity, 2, MidpointRounding.AwayFromZero);
        var currency = string.IsNullOrWhiteSpace(currencyCode) ? string.Empty : currencyCode!.Trim().ToUpperInvariant();
        var german = CultureInfo.GetCultureInfo(@"de-DE");

        return new ShopCalculatedGrundpreis
        {
            Value1 = value,
            Unit1 = currency,
            Value2 = basiseinheitValue,
            Unit2 = basis.Value.Unit.Unit,
            Formatted = $"{value.ToString(@"N2", german)}{(currency.Length > 0 ? " " + currency : string.Empty)} / {basiseinheitValue.ToString(@"0.###", german)} {basis.Value.Unit.Unit}",
        };
    }
}

/// <summary>A calculated unit price: <see cref="Value1"/> <see cref="Unit1"/> (price, currency) per <see cref="Value2"/> <see cref="Unit2"/>.</summary>
public sealed class ShopCalculatedGrundpreis
{
    public decimal Value1 { get; set; }

    public string? Unit1 { get; set; }

    public decimal Value2 { get; set; }

    public string? Unit2 { get; set; }

    /// <summary>For showing, e.g. "9,96 EUR / 1 kg".</summary>
    public string? Formatted { get; set; }
}
