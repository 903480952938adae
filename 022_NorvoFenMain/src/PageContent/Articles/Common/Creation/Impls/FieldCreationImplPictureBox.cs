/*
 * Creates a standard WinForms PictureBox for a picture field, taking its size mode and image path
 * from the definition, or on a non-create pass finds the existing one by ID. Setting ImageLocation
 * leaves loading the file to the PictureBox itself.
 */
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using System.Windows.Forms;
using WebStyleFieldDefinitionBase = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase;
using WebStyleFieldDefinitionPictureBox = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionPictureBox;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplPictureBox(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        // The cast runs before the branch, so lookups also require the picture-box definition
        // type.
        WebStyleFieldDefinitionPictureBox def = (WebStyleFieldDefinitionPictureBox)FieldDefinition;
        PictureBox control;
        if (create)
        {
            PictureBox l = new PictureBox();
            // Parsing ignores case, so "zoom" yields Zoom. A name that is not a PictureBoxSizeMode
            // member makes Enum.Parse throw, and creation fails.
            l.SizeMode = (PictureBoxSizeMode)System.Enum.Parse(typeof(PictureBoxSizeMode), def.SizeMode, true);
            // The image path is the definition's folder and file name joined by
            // ZspPathHelper.Combine.
            l.ImageLocation = ZspPathHelper.Combine(def.FolderPath, def.ImageFileName);
            control = l;
        }
        else
        {
            control = (PictureBox)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
