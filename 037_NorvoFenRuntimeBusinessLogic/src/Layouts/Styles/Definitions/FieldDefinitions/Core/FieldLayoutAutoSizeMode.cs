namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>
/// How a panel field sizes itself to its content (widget.json field "autoSizeMode"). The values are those of the
/// forms' auto size modes.
/// </summary>
public enum FieldLayoutAutoSizeMode
{
    GrowAndShrink = 0,
    GrowOnly = 1,
}
