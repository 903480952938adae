/*
 * Adds a hyperlink to the form that owns a footer control, placed near the footer's top right, and
 * removes it again. The link is recognized by a constant Tag value, which both the existence check
 * and the removal look for among the form's direct child controls, so a second add does nothing.
 * Clicking the link calls the supplied handler, and a LocationChanged handler on the footer keeps
 * the link aligned while it stays on the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.Project.PublishingSettings
{
    internal static class ProtocolSelectorInFooterDisplayHelper
    {
        /// <summary>
        /// Marker stored in the link's Tag and compared as a string to find the link later.
        /// </summary>
        private const string Magic = "234234523857232564237589542375643745647593475";
        
        public static void CheckAddProtocolSelectorInFooterDisplay(Control footerControl, Action clickHandler)
        {
            // An existing link is kept as is, with the click handler it was first given.
            if (hasProtocolSelectorInFooterDisplay(footerControl))
            {
                return;
            }
            
            var owner = footerControl.FindForm();
            if (owner == null)
            {
                // The check treats a missing form as "no link", but adding needs a form and
                // throws.
                throw new Exception("Owner form not found.");
            }
            
            var x = new MySmallTransparentHyperLinkEdit
            {
                Text = "Protokoll auswählen",
                Tag = Magic,
                BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogFooterBackgroundColor,
                LinkBehavior = LinkBehavior.HoverUnderline,
                AutoSize = true,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left,
            };
            
            // The link is a child of the form, not the footer, and is placed using the footer's
            // Right and Top values.
            owner.Controls.Add(x);

            x.LinkClicked += (sender, args) =>
            {
                clickHandler();
            };

            int deltaX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(footerControl, 10f, 0f);
            int deltaY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(footerControl, 11f, 0f);
            
            // Right-aligned using the AutoSize width, e.g. Right 500, Width 90, deltaX 10 gives x
            // 400.
            x.Location = new System.Drawing.Point(footerControl.Right - x.Width - deltaX, footerControl.Top + deltaY);
            x.BringToFront();
            // Index 0 puts the link first in the z-order so the footer does not cover it.
            owner.Controls.SetChildIndex(x, 0);

            // Repositions on every footer move; the handler detaches itself once the link is removed.
            EventHandler onFooterMoved = null;
            onFooterMoved = (sender, args) =>
            {
                // A removed link no longer has the form as parent, so the handler detaches on the
                // next footer move.
                if (x.Parent != owner)
                {
                    footerControl.LocationChanged -= onFooterMoved;
                    return;
                }
                x.Location = new System.Drawing.Point(footerControl.Right - x.Width - deltaX, footerControl.Top + deltaY);
                x.BringToFront();
                owner.Controls.SetChildIndex(x, 0);
            };
            footerControl.LocationChanged += onFooterMoved;
        }

        private static bool hasProtocolSelectorInFooterDisplay(Control footerControl)
        {
            var owner = footerControl.FindForm();
            if (owner == null)
            {
                return false;
            }
            
            // Only the form's direct children are searched.
            return owner.Controls.OfType<MySmallTransparentHyperLinkEdit>().Any(x =>
                x.Tag != null && x.Tag.ToString() == Magic);
        }

        public static void RemoveProtocolSelectorInFooterDisplay(Control footerControl)
        {
            var owner = footerControl.FindForm();
            var ctrl = owner?.Controls.OfType<MySmallTransparentHyperLinkEdit>()
                .FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == Magic);
            if (ctrl != null)
            {
                owner?.Controls.Remove(ctrl);
            }
        }
    }
}
