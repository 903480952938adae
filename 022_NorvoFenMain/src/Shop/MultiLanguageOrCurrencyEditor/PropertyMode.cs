/*
 * A property mode with a single member, LanguageCode, which is therefore also its default.
 */
namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;

public enum PropertyMode
{
    LanguageCode
}
