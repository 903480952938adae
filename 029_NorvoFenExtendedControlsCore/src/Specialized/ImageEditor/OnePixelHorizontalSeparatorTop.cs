/*
 * A panel docked to the top that shows a line in the skin's separator color, with its size limits
 * reporting a one-pixel height. Its BackColor, Text and TabStop getters return fixed values, and
 * their setters discard what is passed. The size-limit setters forward the value to the base, but
 * their getters still report fixed limits.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;

using Brushes = System.Drawing.Brushes;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor
{
    public class OnePixelHorizontalSeparatorTop : CustomUniColorPanel
    {
        public OnePixelHorizontalSeparatorTop()
            : base()
        {
            // Skipped in the designer, so the constructor does not read the skin manager there.
            if (!DesignModeHelper.IsDesignMode)
            {
                BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
            }

            // Docking to the top stretches the separator across the parent's width.
            Dock = DockStyle.Top;
        }

        #region "Hide Properties"
        /// <summary>
        /// The SuppressMessage attribute covers the constructor's call to this overridable setter.
        /// The getter reads the skin on every access, so it follows the current skin.
        /// </summary>
        [
        SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")
        ]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
            }
            set
            {
                base.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;
            }
        }

        /// <summary>
        /// Always empty, so the visible serialization can only ever store an empty string.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override String Text
        {
            get
            {
                return String.Empty;
            }
            set
            {
                base.Text = String.Empty;
            }
        }

        /// <summary>
        /// Always reports 10 by 1, whatever value was set, even though the setter still passes that
        /// value to the base.
        /// </summary>
        [
        SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")
        ]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                return new Size(10, 1);
            }
            set
            {
                base.MinimumSize = value;
            }
        }

        /// <summary>
        /// Always reports a width of 16384 and a height of 1.
        /// </summary>
        [
        SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")
        ]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get
            {
                return new Size(16384, 1);
            }
            set
            {
                base.MaximumSize = value;
            }
        }

        /// <summary>
        /// Declared new, so it hides rather than overrides. Only code holding this type sees the
        /// fixed false, which keeps the separator out of the tab order.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Boolean TabStop
        {
            get
            {
                return false;
            }
            set
            {
                base.TabStop = false;
            }
        }

        #endregion "Hide Properties"
    }
}
