/*
 * Text binding with a sync GetText/SetText pair, an async pair, and a WantAsync flag. SetText
 * accepts null, while SetTextAsync takes a non-nullable string.
 */
using System;
using System.Threading.Tasks;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding;

internal interface IUsageBinder
{
    bool WantAsync { get; }
    void BindToValueChanges(EventHandler action);

    bool IgnoreModifyCheck { get; }

    // sync
    string? GetText();
    void SetText(string? value);

    // async
    Task<string?> GetTextAsync();
    Task SetTextAsync(string value);
}
