/*
 * Code-behind that casts its bound field definition to the web-browser type and exposes that
 * definition's initial URI as a string.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.WebBrowser;

public sealed partial class WebBrowserDataInputComponent : DataInputComponentBase
{
    [Inject] private MainFormContext Context { get; set; }

    /// <summary>
    /// A plain cast, so a definition of any other type throws; a missing Info or definition yields
    /// null.
    /// </summary>
    private WebStyleFieldDefinitionWebBrowser RealFieldDefinition => (WebStyleFieldDefinitionWebBrowser)this.Info?.FieldDefinition;

    /// <summary>
    /// Recomputed on every read; empty when no definition is present.
    /// </summary>
    private string url => RealFieldDefinition?.GetInitialUri(AppHost.MainHost.Instance.Project).ToString() ?? string.Empty;

}
