/*
 * Info-icon field input that holds a string value through the base class's core value storage and
 * passes ValueChanged to the setter. The definition cast yields null when Info or its definition
 * is missing or is not an info-icon definition.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed partial class InfoIconDataInputComponent : DataInputComponentBase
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

    private WebStyleFieldDefinitionInfoIcon RealFieldDefinition => Info?.FieldDefinition as WebStyleFieldDefinitionInfoIcon;
}
