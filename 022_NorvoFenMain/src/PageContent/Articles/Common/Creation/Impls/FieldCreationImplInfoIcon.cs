/*
 * Builds the small information icon shown next to a field, or on a later pass fetches the one
 * already built. Both its hover tooltip and a Ctrl+click surface the field definition's
 * UserInfoText. When create is true, a new SVG picture control is sized for the owner's DPI, wired
 * to the creation host and registered with the tooltip controller from combinedInformation. When
 * create is false, the existing control is looked up by the definition's ID. Either way the
 * control goes back wrapped in a SingleControlCreationResult.
 */
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplInfoIcon(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
    public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        MySimpleSvgPictureControl control;
        if (create)
        {
            var oc = allControlsCreationContext.Owner.OwningControl;

            control = new MySimpleSvgPictureControl
            {
                Padding = new Padding(0),
                Margin = new Padding(HighDpiFormCalculationHelper.CalculateDpiAwareSize(oc, 7.0f), 0, 0, 0),
                MinimumSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(oc, new System.Drawing.Size(16, 16)),
                TabStop = false,
                SvgImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.ArticlesCreationResourcesHolder.InformationSvgImageSmallWhite,
                Cursor = Cursors.Help
            };
            control.Click += (o, e) =>
            {
                // ModifierKeys is read at click time, so a plain click does nothing here. Only a
                // click with Ctrl held, alone or with other modifiers, sends the info text to the
                // creation host.
                if (Control.ModifierKeys.HasFlag(Keys.Control))
                    combinedInformation.FieldCreationInformation.CreationHost.ShowInfoText(FieldDefinition.UserInfoText);
            };
            // The pop delay is assigned on the controller itself before SetToolTip attaches the
            // info text to this icon.
            combinedInformation.FieldCreationInformation.ToolTipController.AutoPopDelay = BasicDimensionsAccessor.InfoTextHoverVisibleMilliseconds(control);
            combinedInformation.FieldCreationInformation.ToolTipController.SetToolTip(control, FieldDefinition.UserInfoText);
        }
        else
        {
            // A lookup pass does no styling or wiring. The direct cast yields null if no control
            // has this ID and throws if a control of another type does.
            control = (MySimpleSvgPictureControl)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }
        return new SingleControlCreationResult
        {
            Control = control
        };
    }
}
