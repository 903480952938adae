/*
 * Supplies the editor for a group of style fields in one of three forms: popup, dialog or inline.
 * On creation it picks the form from the definition's flags and initializes the group with the
 * owner, provider, layout host and combined information. Otherwise it looks up the existing
 * control. In both cases it chooses which control the layout measures.
 */
#region

using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public sealed class FieldCreationImplStyleGroup(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    DevExpressXtraUserControlBase control;
    WebStyleFieldDefinitionStyleGroup def = (WebStyleFieldDefinitionStyleGroup)FieldDefinition;
    if (create)
    {
      // ShowAsPopup takes precedence over ShowAsDialog. If neither flag is set, the group is shown
      // inline.
      control = def.ShowAsPopup ? new SurfaceEditorGroupPopupControl() : def.ShowAsDialog ? new SurfaceEditorGroupDialogControl () : new SurfaceEditorGroupInlineControl();

      ((ISurfaceEditorGroupControl)control).Initialize (allControlsCreationContext.Owner, allControlsCreationContext.Provider, allControlsCreationContext.LayoutEngineHost, combinedInformation); 
    }
    else
    {
      control = (DevExpressXtraUserControlBase)allControlsCreationContext.FindControl.Invoke (FieldDefinition.ID);
    }

    Control control2forSizeMeasurement;
    // The popup and dialog forms are measured by their PopupButton, and the inline form by the
    // control itself. These casts depend on the same flags that chose the type on creation, so a
    // looked-up control of another type throws.
    if (def.ShowAsPopup) control2forSizeMeasurement = ((SurfaceEditorGroupPopupControl) control).PopupButton;
    else
    if (def.ShowAsDialog) control2forSizeMeasurement = ((SurfaceEditorGroupDialogControl) control).PopupButton;
    else control2forSizeMeasurement = control;

    return new SingleControlCreationResult { Control = control, ControlForSizeMeasurement = control2forSizeMeasurement };
  }
}
