using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Rendering;

/// <summary>
/// Which parts of the shop's output must be written again, per output flavour: kept in the project's
/// dynamic settings as <c>ShopDirty.IsDirty.&lt;flavour&gt;.&lt;item&gt;</c> (as the automation server
/// sets them), with the reason of the last change in <c>ShopDirty.Reason.&lt;flavour&gt;.&lt;item&gt;</c>.
/// </summary>
public sealed class ShopDirtyController
{
    public ShopDirtyController(ShopContext context, bool wantNavigateToErrorPage)
    {
        Context = context ?? throw new ArgumentNullException(nameof(context));
        WantNavigateToErrorPage = wantNavigateToErrorPage;
    }

    public ShopContext Context { get; }

    /// <summary>Whether the caller's build shows the error page of a failed shop output.</summary>
    public bool WantNavigateToErrorPage { get; }

    public static string IsDirtyKey(OutputFlavor flavor, ShopDirtyItem item) => $"ShopDirty.IsDirty.{flavor}.{item}";

    public static string ReasonKey(OutputFlavor flavor, ShopDirtyItem item) => $"ShopDirty.Reason.{flavor}.{item}";

    /// <summary>Marks (or clears) the item for each single flavour of <paramref name="flavor"/>.</summary>
    public void SetDirty(OutputFlavor flavor, bool isDirty, ShopDirtyItem item, string? reason)
    {
        var settings = Context.Project.SettingsDynamic;
        foreach (var single in flavor.AsArray())
        {
            settings[IsDirtyKey(single, item)] = isDirty ? true : null;
            settings[ReasonKey(single, item)] = isDirty ? reason : null;
        }

        settings.Flush(false);
    }

    public bool IsDirty(OutputFlavor flavor, ShopDirtyItem item) =>
        flavor.AsArray().Any(single => isTrue(Context.Project.SettingsDynamic[IsDirtyKey(single, item)]));

    /// <summary>Whether any part of the shop's output of the flavour must be written again.</summary>
    public bool IsAnythingDirty(OutputFlavor flavor) =>
        Enum.GetValues(typeof(ShopDirtyItem)).Cast<ShopDirtyItem>().Any(item => IsDirty(flavor, item));

    private static bool isTrue(object? value) =>
        value is bool b ? b : value != null && bool.TryParse(value.ToString(), out var parsed) && parsed;
}
