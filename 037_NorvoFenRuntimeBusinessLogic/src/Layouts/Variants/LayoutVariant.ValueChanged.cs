using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

public sealed partial class LayoutVariant
{
    /// <summary>Raised when the layout editor changed values of the variant (see <see cref="OnValueChanged"/>).</summary>
    public FastSmartWeakEvent<EventHandler<LayoutConfigurationItemValueChangesEventArgs>> ValueChanged { get; } = new();

    public void OnValueChanged(params LayoutConfigurationItem[] items) =>
        ValueChanged.Raise(this, new LayoutConfigurationItemValueChangesEventArgs(items));
}
