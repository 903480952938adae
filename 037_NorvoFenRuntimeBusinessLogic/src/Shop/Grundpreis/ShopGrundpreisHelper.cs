namespace NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;

/// <summary>
/// The units a unit price ("Grundpreis") is given in, by group (weight, volume, length, area,
/// pieces): an article's quantity (Masseinheit) and the quantity the price is shown for
/// (Basiseinheit) must be units of one group.
/// </summary>
public static class ShopGrundpreisHelper
{
    private static readonly ShopGrundpreisUnitGroup[] Groups =
    {
        new(@"Gewicht", @"kg", 1m, new ShopGrundpreisUnit(@"mg", 0.001m), new ShopGrundpreisUnit(@"g", 1m), new ShopGrundpreisUnit(@"kg", 1000m)),
        new(@"Volumen", @"l", 1m, new ShopGrundpreisUnit(@"ml", 1m), new ShopGrundpreisUnit(@"cl", 10m), new ShopGrundpreisUnit(@"l", 1000m), new ShopGrundpreisUnit(@"m³", 1000000m)),
        new(@"Länge", @"m", 1m, new ShopGrundpreisUnit(@"mm", 1m), new ShopGrundpreisUnit(@"cm", 10m), new ShopGrundpreisUnit(@"m", 1000m)),
        new(@"Fläche", @"m²", 1m, new ShopGrundpreisUnit(@"cm²", 1m), new ShopGrundpreisUnit(@"m²", 10000m)),
        new(@"Stück", @"Stk.", 1m, new ShopGrundpreisUnit(@"Stk.", 1m)),
    };

    public static ShopGrundpreisUnitGroup[] GetGroups() => Groups;

    /// <summary>The unit of that name (case-insensitive) with its group; null when there is none.</summary>
    public static (ShopGrundpreisUnitGroup Group, ShopGrundpreisUnit Unit)? FindUnit(string? unit)
    {
        var name = unit?.Trim();
        if (string.IsNullOrEmpty(name)) return null;
        foreach (var group in Groups)
        {
            var found = group.Units.FirstOrDefault(u => string.Equals(u.Unit, name, StringComparison.OrdinalIgnoreCase));
            if (found != null) return (group, found);
        }

        return null;
    }
}

/// <summary>Units that can be converted into each other; <see cref="DefaultSelectBasiseinheitUnit"/> is the usual Basiseinheit.</summary>
public sealed class ShopGrundpreisUnitGroup
{
    public ShopGrundpreisUnitGroup(string name, string defaultSelectBasiseinheitUnit, decimal defaultSelectBasiseinheitValue, params ShopGrundpreisUnit[] units)
    {
        Name = name;
        DefaultSelectBasiseinheitUnit = defaultSelectBasiseinheitUnit;
        DefaultSelectBasiseinheitValue = defaultSelectBasiseinheitValue;
        Units = units;
    }

    public string Name { get; }

    public ShopGrundpreisUnit[] Units { get; }

    public string DefaultSelectBasiseinheitUnit { get; }

    public decimal DefaultSelectBasiseinheitValue { get; }
}

/// <summary>A unit and its size in the smallest unit of its group.</summary>
public sealed class ShopGrundpreisUnit
{
    public ShopGrundpreisUnit(string unit, decimal factor)
    {
        Unit = unit;
        Factor = factor;
    }

    public string Unit { get; }

    public decimal Factor { get; }
}
