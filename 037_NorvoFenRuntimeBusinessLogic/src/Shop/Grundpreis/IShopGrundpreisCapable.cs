namespace NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;

/// <summary>A shop object that can show a unit price: its quantity, the base quantity, and the last calculated result.</summary>
public interface IShopGrundpreisCapable
{
    bool? UseGrundpreis { get; set; }

    decimal? GrundpreisMasseinheitValue { get; set; }

    string? GrundpreisMasseinheitUnit { get; set; }

    decimal? GrundpreisBasiseinheitValue { get; set; }

    string? GrundpreisBasiseinheitUnit { get; set; }

    decimal LatestCalculationResultValue1 { get; set; }

    string? LatestCalculationResultUnit1 { get; set; }

    decimal LatestCalculationResultValue2 { get; set; }

    string? LatestCalculationResultUnit2 { get; set; }
}
