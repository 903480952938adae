namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>How a field is placed on the input form (widget.json field "layoutMode").</summary>
public enum FieldLayoutMode
{
    /// <summary>In the form's grid: row, column, spans, width (below 1 a fraction) and height in lines.</summary>
    Normal,

    /// <summary>Sizes from expressions (<see cref="Base.WebStyleFieldDefinitionBase.WidthExpression"/> ...) in pixels.</summary>
    Expression,
}
