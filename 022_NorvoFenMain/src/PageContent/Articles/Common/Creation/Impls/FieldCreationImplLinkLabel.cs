/*
 * Creates a link field whose text is the definition's Title and whose URL is kept in Tag, with
 * clicks routed to FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink. On a non-create pass it
 * returns the existing link found by ID. The definition is cast before the branch, so both modes
 * require a WebStyleFieldDefinitionLinkLabel.
 */
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeGui.ExtendedControls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Cursors = System.Windows.Forms.Cursors;
using Point = System.Drawing.Point;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplLinkLabel(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        ExtendedLinkLabel control;
        var def = (WebStyleFieldDefinitionLinkLabel)FieldDefinition;
        if (create)
        {
            control = new ExtendedLinkLabel
            {
                EditValue = def.Title,
                Tag = def.Url,
                AutoSize = true,
                TabStop = true
            };
            control.Properties.Appearance.BackColor = Color.Transparent;
            // A DevExpress appearance only applies BackColor when UseBackColor is true, so both
            // lines are needed for the transparent background.
            control.Properties.Appearance.Options.UseBackColor = true;
            control.BorderStyle = BorderStyles.NoBorder;
            control.OpenLink += (_, args) =>
            {
                // The URL comes from the captured definition, not from Tag, so changing Tag later
                // does not change the target. Setting Handled to true keeps the editor from
                // running its own link opening after this call.
                FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(def.Url, control);
                args.Handled = true;
            };
        }
        else
        {
            control = (ExtendedLinkLabel) allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        return new SingleControlCreationResult
        {
            Control = control
        };

    }
}
