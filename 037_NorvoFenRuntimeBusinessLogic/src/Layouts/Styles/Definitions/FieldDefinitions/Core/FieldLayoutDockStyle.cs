namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>
/// The edge a field's control is docked to, or Fill (widget.json field "dock": "Top"). The values are those of the
/// forms' dock styles, so the input forms take them over as they are.
/// </summary>
public enum FieldLayoutDockStyle
{
    None = 0,
    Top = 1,
    Bottom = 2,
    Left = 3,
    Right = 4,
    Fill = 5,
}
