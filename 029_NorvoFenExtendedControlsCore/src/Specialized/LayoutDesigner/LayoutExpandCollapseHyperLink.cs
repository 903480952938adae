/*
 * Shows a hyperlink that switches between a collapsed state ("select other layout" with an expand
 * arrow) and an expanded state ("close" with a collapse arrow). A click on the link or a call to
 * Toggle flips IsCollapsed. The setter then swaps the text and arrow image, right-aligns the link
 * in its parent, and raises ExpandCollapseChanged unless events are paused or the event is already
 * being raised. Colours and font always come from the current skin. The first configuration
 * happens in OnCreateControl, when the parent is known.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.ExtendedControls.Core.Properties;
using NorvoFen.ExtendedControls.Core.General;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
    public class LayoutExpandCollapseHyperLink : MyColoredHyperLinkEdit, IEventPausable
    {
        /// <summary>
        /// The link starts out collapsed; OnCreateControl applies this state.
        /// </summary>
        private bool _isCollapsed = true;
        /// <summary>
        /// Re-entrancy guard: while ExpandCollapseChanged is being raised, nested changes to
        /// IsCollapsed update the look but raise no second event.
        /// </summary>
        private bool _isInsideIsCollapsed;

        public LayoutExpandCollapseHyperLink()
        {
            if (!DesignModeHelper.IsDesignMode) {
                BackColor = MyBackColor;
                ForeColor = MyForeColor;
            }
            // Glyph skinning is enabled so the editor can tint the arrow image; each configure
            // method sets it again.
            Properties.AllowGlyphSkinning = DefaultBoolean.True;
            // A click goes to the toggle handler instead of opening a link.
            OpenLink += layoutExpandCollapseHyperLink_OpenLink;
        }

        public event EventHandler ExpandCollapseChanged;

        private Color MyForeColor => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.ShowMoreLessTextColorNormal;
        private Color MyBackColor => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;
        protected override Font MyFont => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.ShowMoreLessFont;

        protected override int GetAddToWidth(int currentWidth)
        {
            // Adds 20 DPI-scaled units to the base width to leave room for the arrow image placed
            // before the text.
            return base.GetAddToWidth(currentWidth) + HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 20, 0);
        }

        private void layoutExpandCollapseHyperLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            IsCollapsed = !IsCollapsed;
            // Handled stops DevExpress from running its default link-opening action on the text.
            e.Handled = true;
        }

        /// <summary>
        /// The appearance foreground colour is set here, once the editor exists, and UseForeColor
        /// makes DevExpress apply it. Configuring the collapsed state here, not in the constructor,
        /// lets positionInParent find a parent.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Properties.Appearance.ForeColor = MyForeColor;
            Properties.Appearance.Options.UseForeColor = true;

            configureForBeingCollapsed();
        }

        private void configureForBeingCollapsed()
        {
            Properties.AllowGlyphSkinning = DefaultBoolean.True;
            // Setting Text can change the width, so positionInParent runs last and uses the new
            // width.
            Text = Resources.SelectOtherLayout;
            Properties.Image = getExpandImage();
            Properties.ImageAlignment = HorzAlignment.Near;
            positionInParent();
        }

        private void configureForBeingExpanded()
        {
            Properties.AllowGlyphSkinning = DefaultBoolean.True;
            Text = Resources.Close;
            Properties.Image = getCollapseImage();
            Properties.ImageAlignment = HorzAlignment.Near;
            positionInParent();
        }

        private Image getExpandImage()
        {
            // The image is stored under a fixed key through the skin manager. The factory renders
            // the skin's show-more arrow SVG, tinted with ShowMoreLessImageColorNormal and scaled
            // by this control's DPI scale factor.
            return ProducerSkinManager.Instance.GetCachedSvgImage("LayoutExpandCollapseLink.ExpandImage", () =>
            {
                return SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LayoutDesignerResourcesHolder.ShowMoreArrowSvgImage,
                    new SvgHelperRenderInformation() {
                        Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.ShowMoreLessImageColorNormal,
                        ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this)
                    });
            }, InternalCacheUsage.Bypass);
        }

        private Image getCollapseImage()
        {
            // Same as getExpandImage, but with the show-less arrow SVG under its own key. Both
            // images use the normal image colour, so hover does not change the arrow.
            return ProducerSkinManager.Instance.GetCachedSvgImage("LayoutExpandCollapseLink.CollapseImage", () =>
            {
                return SvgHelper.RenderSvgToImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.LayoutDesignerResourcesHolder.ShowLessArrowSvgImage,
                    new SvgHelperRenderInformation() {
                        Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.ShowMoreLessImageColorNormal,
                        ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this)
                    });
            }, InternalCacheUsage.Bypass);
        }

        /// <summary>
        /// Right margin between the link and its parent's client edge, 18 units scaled for DPI.
        /// </summary>
        private int DistanceX => HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 18, 0);

        private void positionInParent()
        {
            Control parent = Parent;
            if (parent != null) {
                // Right-aligns the link. With a parent client right edge of 400, a Width of 120
                // and a DistanceX of 18, Left becomes 262. Without a parent nothing moves.
                int left = parent.ClientRectangle.Right - Width - DistanceX;
                Left = left;
            }
        }

        public void Toggle()
        {
            IsCollapsed = !IsCollapsed;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCollapsed
        {
            get => _isCollapsed;
            // The setter does not compare old and new values, so assigning the current state still
            // reconfigures the link and raises the event.
            set
            {
                _isCollapsed = value;
                if (value) {
                    configureForBeingCollapsed();
                } else {
                    configureForBeingExpanded();
                }

                if (!_isInsideIsCollapsed) {
                    _isInsideIsCollapsed = true;
                    try {
                        // The handler is copied to a local before the null check, the usual
                        // pattern for raising an event. The finally block clears the guard even
                        // when a handler throws.
                        EventHandler handler = ExpandCollapseChanged;
                        if (handler is not null && !EventsPaused) {
                            handler(this, EventArgs.Empty);
                        }
                    } finally {
                        _isInsideIsCollapsed = false;
                    }
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get => base.Text;
            set => base.Text = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // Like ForeColor below, both accessors ignore assigned values and return the skin
            // colour.
            get => MyBackColor;
            set => base.BackColor = MyBackColor;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get => MyForeColor;
            set => base.ForeColor = MyForeColor;
        }

        /// <summary>
        /// While true, IsCollapsed changes still update text, image and position but raise no
        /// ExpandCollapseChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool EventsPaused { get; set; }
    }
}
