/*
 * Bar form painter that gives popup container bars a custom skin-element border. Popup container
 * forms whose nested first child is a MyPopupControlContainer get the same border; every other
 * form uses the base border.
 */
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraBars.Painters;
using DevExpress.XtraBars.Styles;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomBar
{
    // ReSharper disable once InconsistentNaming
    public class MySkinControlFormPainter : SkinControlFormPainter
    {
        public MySkinControlFormPainter(BarManagerPaintStyle paintStyle)
            : base(paintStyle)
        {
        }

        /// <summary>
        /// Popup container bars and popups hosting a MyPopupControlContainer get the skin element
        /// "TordaNexControlContainer" plus the popup menu name as their border; every other form
        /// keeps the base border.
        /// </summary>
        protected override void DrawRealBorder(GraphicsInfoArgs e, ControlFormViewInfo vi)
        {
            SkinElementInfo skinElementInfo;
            // The bar-control check comes first and returns, so the container lookup runs only for
            // other forms.
            if (vi.ControlForm.ContainedControl is DevExpress.XtraBars.Controls.PopupContainerBarControl)
            {
                skinElementInfo = new SkinElementInfo(
                    Skin["TordaNexControlContainer" + BarSkins.SkinPopupMenu],
                    vi.WindowRect);
                // Drawing goes through the shared SkinElementPainter with the event's cache, and
                // none of the base border is drawn for these forms.
                ObjectPainter.DrawObject(e.Cache, SkinElementPainter.Default, skinElementInfo);
                return;
            }

            // Null means the popup hosts something else, so the base painter draws the default
            // border.
            if (getMyPopupControlContainer(vi) == null)
            {
                base.DrawRealBorder(e, vi);
            }
            else
            {
                skinElementInfo = new SkinElementInfo(
                    Skin["TordaNexControlContainer" + BarSkins.SkinPopupMenu],
                    vi.WindowRect);
                ObjectPainter.DrawObject(e.Cache, SkinElementPainter.Default, skinElementInfo);
            }
        }

        private static MyPopupControlContainer getMyPopupControlContainer(CustomViewInfo vi)
        {
            // The path is the form, then its first control, then that control's first control; a
            // missing level or a different type at the end returns null.
            if (vi?.SourceObject is DevExpress.XtraBars.Forms.PopupContainerForm
                    popupContainerForm &&
                popupContainerForm.Controls.Count > 0)
            {
                System.Windows.Forms.Control control = popupContainerForm.Controls[0];
                if (control != null && control.Controls.Count > 0)
                {
                    return control.Controls[0] as MyPopupControlContainer;
                }
            }

            return null;
        }
    }
}
