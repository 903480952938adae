namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>How a column or row of a table panel field is sized.</summary>
public enum TablePanelColumnOrRowStyle
{
    /// <summary>In pixels.</summary>
    Absolute,
    Fixed = Absolute,

    /// <summary>A share of the space left.</summary>
    Relative,
    Proportional = Relative,

    /// <summary>As large as its content.</summary>
    AutoSize,
    Auto = AutoSize,

    /// <summary>A thin separating line.</summary>
    Separator,

    /// <summary>In pixels, but growing with its content.</summary>
    AbsoluteMinSize,
}

/// <summary>When a table panel adds an empty column (or row) that takes the space left.</summary>
public enum AddStuffing
{
    Never,

    /// <summary>Only when no column (row) is relative.</summary>
    WhenNeeded,
    Always,
}
