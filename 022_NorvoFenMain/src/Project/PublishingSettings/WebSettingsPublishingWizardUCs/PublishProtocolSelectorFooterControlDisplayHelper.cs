/*
 * Shows a "Protokoll auswählen" link over the bottom-left corner of a wizard footer panel. Hides,
 * shows or removes it again later. The link is added to the panel's form rather than to the panel,
 * and it is later found again by comparing its Tag with a fixed marker string.
 * CheckAddRemoveSelectorLinkInFooterPanel creates and positions the link, and it keeps the link
 * aligned whenever the panel moves. SetVisibility and RemoveSelectorLinkInFooterPanel look the
 * link up again through the same Tag search. The panel must already sit on a form for the add and
 * visibility calls to succeed.
 */
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using System.Linq;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using Control = System.Windows.Forms.Control;
using Form = NorvoFen.ExtendedControls.Core.Skinning.CustomForm.MyXtraForm;
using LinkBehavior = System.Windows.Forms.LinkBehavior;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs {

    /// <summary>
    /// A helper class to overlay a <see cref="MyWizardFooterPanelControl"/> with a "Protocol Selector" link without to much hassle.
    /// </summary>
    
    public static class PublishProtocolSelectorFooterControlDisplayHelper {
        /// <summary>
        /// Marker stored in the link's Tag; the lookups compare Tag.ToString() with it to tell this
        /// link apart from other hyperlink controls on the form.
        /// </summary>
        private const string magic = "435472342344562139214623764564376435242156342136213521848";
        /// <summary>
        /// Checks whether a link in the panel exists. Then nothing happens.
        /// Else a link will be created and displayed to <paramref name="wizardFooterPanelControl"/>
        /// </summary>
        public static void CheckAddRemoveSelectorLinkInFooterPanel(MyWizardFooterPanelControl wizardFooterPanelControl, Action clickHandler) {
            // Returning early keeps repeated calls from stacking a second link and a second
            // LocationChanged handler.
            if (hasFooterLinkInPanel(wizardFooterPanelControl)) {
                // nothing to do
                return;
            }
            // The link lives in the form's Controls, so it can be drawn over the panel; a panel
            // not yet placed on a form makes this throw.
            Control? owner = wizardFooterPanelControl.FindForm();
            if (owner == null) {
                throw new Exception("Owner form not found.");
            }
            // Colours are read from the current skin once, when the link is created, so a later
            // skin change does not recolour it.
            MyTransparentHyperLinkEdit myHyperLinkEdit = new MyTransparentHyperLinkEdit {
                Text = "Protokoll auswählen",
                Tag = magic,
                BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogFooterBackgroundColor,
                ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor,
                AutoSize = true,
                LinkBehavior = LinkBehavior.HoverUnderline,
                Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom,
            };
            MyTransparentHyperLinkEdit editor = myHyperLinkEdit;

            owner.Controls.Add(editor);
            editor.LinkClicked += (_, _) => clickHandler();
            // These are DPI-scaled offsets from the panel's left and bottom edges. If they come
            // out as 11 and 16, a panel with Left 0 and Bottom 500 and a link 20 high puts the
            // link at (11, 464).
            var deltaX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(wizardFooterPanelControl, 11f);
            var deltaY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(wizardFooterPanelControl, 16f);
            editor.Location = new System.Drawing.Point(wizardFooterPanelControl.Left + deltaX, wizardFooterPanelControl.Bottom - editor.Height - deltaY);
            editor.BringToFront();
            // Child index 0 is the front of the form's z-order, so the panel does not paint over
            // the link.
            owner.Controls.SetChildIndex(editor, 0);
            // Re-runs the same placement whenever the panel moves. The Contains check turns the
            // handler into a no-op once the link has been removed, because the subscription itself
            // stays in place.
            wizardFooterPanelControl.LocationChanged += (_, _) => {
                if (!owner.Controls.Contains(editor)) {
                    return;
                }
                editor.Location = new System.Drawing.Point(wizardFooterPanelControl.Left + deltaX, wizardFooterPanelControl.Bottom - editor.Height - deltaY);
                editor.BringToFront();
                owner.Controls.SetChildIndex(editor, 0);
            };
        }

        /// <summary>
        /// Requires the link to have been added first; it throws if there is no link or no form.
        /// </summary>
        public static void SetVisibility(MyWizardFooterPanelControl wizardFooterPanelControl, bool visible) {
            Control? ctrl = getFooterLinkInPanel(wizardFooterPanelControl);
            if (ctrl == null) {
                throw new Exception("Link not found.");
            }
            ctrl.Visible = visible;
        }

        #region private

        private static bool hasFooterLinkInPanel(MyWizardFooterPanelControl wizardFooterPanelControl) {
            return getFooterLinkInPanel(wizardFooterPanelControl) != null;
        }

        /// <summary>
        /// Only the form's direct children are searched, which matches where the add call places
        /// the link; a missing form yields null.
        /// </summary>
        private static Control? getFooterLinkInPanel(MyWizardFooterPanelControl wizardFooterPanelControl) {
            Control? owner = wizardFooterPanelControl.FindForm();
            if (owner == null) {
                return null;
            }
            return owner.Controls.OfType<MyTransparentHyperLinkEdit>().FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == magic);
        }

        /// <summary>
        /// Does nothing when there is no form or no tagged link.
        /// </summary>
        public static void RemoveSelectorLinkInFooterPanel(MyWizardFooterPanelControl wizardFooterPanelControl) {
            Control? owner = wizardFooterPanelControl.FindForm();
            var editor = owner?.Controls.OfType<MyTransparentHyperLinkEdit>().FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == magic);
            if (editor != null) {
                owner?.Controls.Remove(editor);
            }
        }

        #endregion
    }
}
