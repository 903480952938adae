namespace NorvoFen.Main.Shop.Validation;

/// <summary>
/// Where a shop validation runs: in a WinForms window (the default) or in the Blazor modal, which
/// alone offers the goto actions of the found items.
/// </summary>
public enum ShopValidationActionContext
{
    WinForms,
    BlazorModal,
}
