/*
 * Renders a separator line or, when the definition hides the line, a blank spacer of the
 * configured height.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed partial class LineDataInputComponent : DataInputComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    [Parameter]
    public string Value
    {
        get => GetCoreValue<string>();
        set => SetCoreValue(value, ValueChanged);
    }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    private WebStyleFieldDefinitionLine RealFieldDefinition => Info?.FieldDefinition as WebStyleFieldDefinitionLine;

    /// <summary>
    /// Without a definition, the line is shown.
    /// </summary>
    private bool ShouldShowLine => RealFieldDefinition?.ShowLine ?? true;

    private bool ShouldShowSpacer => !ShouldShowLine && SpacerHeight > 0;

    private double SpacerHeight => RealFieldDefinition?.Height ?? 0;

    private string SpacerStyle
    {
        get
        {
            var fieldDefinition = RealFieldDefinition;
            var height = SpacerHeight;
            // A zero or negative height yields no style, matching the rule in ShouldShowSpacer.
            if (fieldDefinition == null || height <= 0)
            {
                return string.Empty;
            }

            var unit = fieldDefinition.TreatHeightAsPixel ? "px" : "em";
            // Invariant culture keeps a dot as the decimal separator, and 0.### keeps up to three
            // decimals. Height 1.5 without the pixel flag gives "height: 1.5em;", and 12.34567
            // with it gives "height: 12.346px;".
            var heightValue = height.ToString("0.###", CultureInfo.InvariantCulture);
            return $"height: {heightValue}{unit};";
        }
    }
}
