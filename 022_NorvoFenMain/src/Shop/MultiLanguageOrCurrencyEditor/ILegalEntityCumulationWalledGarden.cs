namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;

/// <summary>
/// A container whose legal entity switches act together (switching one switches the others) and
/// apart from those outside it.
/// </summary>
public interface ILegalEntityCumulationWalledGarden
{
}
