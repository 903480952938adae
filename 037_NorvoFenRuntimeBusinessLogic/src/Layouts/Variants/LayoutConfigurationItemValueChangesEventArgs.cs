using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>
/// Raised by a variant (<c>LayoutVariant.ValueChanged</c>) when the layout editor changed values of items.
/// A change the preview can show by its CSS rules alone (every changed item has <see cref="LayoutConfigurationItem.PreviewRules"/>)
/// wants no new build of the preview.
/// </summary>
public sealed class LayoutConfigurationItemValueChangesEventArgs : EventArgs
{
    public LayoutConfigurationItemValueChangesEventArgs(IReadOnlyList<LayoutConfigurationItem> items)
    {
        Items = items ?? throw new ArgumentNullException(nameof(items));
    }

    public IReadOnlyList<LayoutConfigurationItem> Items { get; }

    public bool WantNoRender() => Items.Count > 0 && Items.All(i => i.PreviewRules is { Length: > 0 });

    public bool WantRender() => !WantNoRender();
}
