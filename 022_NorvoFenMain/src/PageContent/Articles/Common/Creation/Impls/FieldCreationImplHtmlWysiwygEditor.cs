/*
 * Produces the browser-based WYSIWYG HTML editor for an article field. On creation the editor
 * takes the article ID, the definition's MinimalEditor flag, the definition itself, the project
 * folder's Language2 when a page is present, and the definition's prepared toolbar buttons. On the
 * find path it only casts the control registered under the field's ID. No value-change events are
 * forwarded from here.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplHtmlWysiwygEditor : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplHtmlWysiwygEditor(
        [NotNull] WebStyleFieldDefinitionBase fieldDefinition)
        : base(fieldDefinition)
    {
        //
    }

    #endregion
    //
    #region Methods

    public override SingleControlCreationResult CreateControl(
        bool create,
        AllControlsCreationContext allControlsCreationContext,
        FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        // The definition must be a WebStyleFieldDefinitionHtmlWysiwygEditor; any other definition
        // type throws InvalidCastException before either branch runs.
        WebStyleFieldDefinitionHtmlWysiwygEditor fieldDefinition
            = (WebStyleFieldDefinitionHtmlWysiwygEditor)FieldDefinition;

        BrowserBasedHtmlEditor control;

        // With no article in the context, ArticleID is set to 0.
        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            control = new()
            {
                ArticleID = allControlsCreationContext.Article?.ID ?? 0,
                MinimalEditor = fieldDefinition.MinimalEditor,
                FieldDefinition = fieldDefinition,
            };

            BindScriptValueProvider(control.BrowserInfo?.Browser, allControlsCreationContext);

            // Language2 is left untouched when there is no page; with a page but no ProjectFolder,
            // it is set to null.
            if (allControlsCreationContext.Page != null)
            {
                string? language2 = allControlsCreationContext.Page.ProjectFolder?.Language2;
                control.Language2 = language2;
            }

            // Adds the definition's prepared toolbar buttons to the editor after the other
            // properties are set.
            control.SetAdditionalToolBarButtons(fieldDefinition.PreparedToolBarButtons);
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (BrowserBasedHtmlEditor)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    internal static void BindScriptValueProvider(
        NorvoFenWebView2WebBrowserControl? control, AllControlsCreationContext allControlsCreationContext)
    {
    }

    #endregion
}
