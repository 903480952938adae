using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

public abstract partial class WebStyleFieldDefinitionBase
{
    /// <summary>widget.json field "dock"; null: not docked.</summary>
    public FieldLayoutDockStyle? Dock { get; set; }

    /// <summary>widget.json field "padding"; null: the control's own.</summary>
    public FieldLayoutPadding? Padding { get; set; }

    /// <summary>widget.json field "margin"; null: the control's own.</summary>
    public FieldLayoutPadding? Margin { get; set; }
}
