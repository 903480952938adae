/*
 * Produces the browser-based syntax-colouring editor for an HTML source field, either by building
 * a new BrowserBasedSyntaxColoringEditor or by casting the control found under the field's ID. The
 * only setup on creation is enabling TabStop. No value-change handlers are attached here, so this
 * file does not forward any edits to the context owner.
 */
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplHtmlSourceCodeEditor : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplHtmlSourceCodeEditor(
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
        BrowserBasedSyntaxColoringEditor control;

        // On the find path, a control of another type under this ID throws InvalidCastException on
        // the cast, while a null lookup is returned as null.
        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            control = new();
            // Makes the editor reachable with the Tab key.
            control.TabStop = true;
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (BrowserBasedSyntaxColoringEditor)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    #endregion
}
