namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>Asks the host for the editor type of a layout configuration item.</summary>
public sealed class LayoutConfigurationItemResolveEditorTypeEventArgs : EventArgs
{
    public LayoutConfigurationItemResolveEditorTypeEventArgs(LayoutConfigurationItem item) => Item = item;

    public LayoutConfigurationItem Item { get; }

    public string EditorTypeName => Item.EditorTypeName;

    /// <summary>Set by the handler; null leaves the item without an editor.</summary>
    public Type? EditorType { get; set; }
}
