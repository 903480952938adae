/*
 * Display kinds All and Language; All has value zero, so it is the default.
 */
namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;

public enum DisplayKind
{
    All,
    Language
}
