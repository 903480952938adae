namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>The edges a field's control keeps its distance to (widget.json field "anchor": "Top, Left").</summary>
[Flags]
public enum FieldLayoutAnchorStyles
{
    None = 0,
    Top = 1,
    Bottom = 2,
    Left = 4,
    Right = 8,
}
