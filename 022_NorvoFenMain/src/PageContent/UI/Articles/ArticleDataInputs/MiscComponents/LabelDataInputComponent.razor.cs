/*
 * Read-only label field with no value binding. Its definition cast returns null when Info or its
 * definition is missing or is not a label definition.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed partial class LabelDataInputComponent : DataInputComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    private WebStyleFieldDefinitionLabel RealFieldDefinition => Info?.FieldDefinition as WebStyleFieldDefinitionLabel;
}
