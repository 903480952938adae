/*
 * Link-label input whose click opens the definition's Url through the operating system shell,
 * because UseShellExecute is true. A missing definition or Url passes an empty string instead.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed partial class LinkDataInputComponent : DataInputComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    private WebStyleFieldDefinitionLinkLabel RealFieldDefinition => Info?.FieldDefinition as WebStyleFieldDefinitionLinkLabel;

    private void HandleClick() => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(RealFieldDefinition?.Url ?? string.Empty) { UseShellExecute = true });
}
