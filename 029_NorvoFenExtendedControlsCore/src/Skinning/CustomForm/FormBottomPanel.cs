/*
 * Skinned footer panel whose background image and height come from the current skin's resource
 * holder, and whose padding is locked to one of two fixed presets. The only way to switch presets
 * is UseHigherControlInFooter, which writes the shared _padding field and base.Padding together;
 * the Padding and DefaultPadding overrides just report that field. MinimumSize and MaximumSize
 * both report desiredHeight, so the height stays fixed while the width is free.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.Interfaces;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm
{
    public class FormBottomPanel : Custom9X9ImagePanel, ISupportInitialize
    {
        /// <summary>
        /// Default preset: 15 px left and right, 9 px top and bottom.
        /// </summary>
        private static readonly Padding NormalPadding = new Padding(15, 9, 15, 9);
        /// <summary>
        /// Same as NormalPadding except the bottom drops from 9 to 5, giving a taller control 4
        /// more pixels.
        /// </summary>
        private static readonly Padding PaddingWithHigherControl = new Padding(15, 9, 15, 5);
        /// <summary>
        /// Backing field for Padding and DefaultPadding; the constructor and the
        /// UseHigherControlInFooter setter are its only writers, so it always holds one of the two
        /// presets.
        /// </summary>
        private Padding _padding;
        /// <summary>
        /// Passed as the last argument to CalculateDpiAwareSize when desiredHeight is computed.
        /// </summary>
        private const int addForHighDpiOnly = 5;

        public FormBottomPanel()
        {
            // The image is read once here, so a later skin switch leaves this stored image
            // unchanged.
            IntelligentBackgroundImage = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources
                .SkinningResourcesHolder.X01;
            // The Padding assignment below goes through the new Padding setter, which pushes
            // _padding into base.Padding.
            IntelligentMargins = new Padding(2, 2, 2, 2);
            // ReSharper disable once VirtualMemberCallInConstructor
            Padding = _padding = NormalPadding;
        }

        [DefaultValue(false)]
        [Description(
            "Gibt an, ob auch höhere Controls wie Comboboxen in den Footer platziert werden. Da muss das Padding verringert werden.")]
        public bool UseHigherControlInFooter
        {
            // True only while the reduced-bottom preset is active.
            get => _padding == PaddingWithHigherControl;
            // Writing base.Padding directly applies the new preset at once; going through the new
            // Padding setter would give the same result.
            set => base.Padding = _padding = value ? PaddingWithHigherControl : NormalPadding;
        }

        /// <summary>
        /// Follows the active preset, so whichever preset is in use counts as the default padding.
        /// </summary>
        protected override Padding DefaultPadding => _padding;

        /// <summary>
        /// The setter discards its value and reapplies _padding, so designer code or callers
        /// assigning Padding cannot change it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Padding Padding
        {
            // ReSharper disable once ValueParameterNotUsed
            set => base.Padding = _padding;
            get => _padding;
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image? IntelligentBackgroundImage
        {
            get => base.IntelligentBackgroundImage;
            set => base.IntelligentBackgroundImage = value;
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Padding IntelligentMargins
        {
            get => base.IntelligentMargins;
            set => base.IntelligentMargins = value;
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            // The stored value is ignored on read: width 0, height desiredHeight.
            get => new Size(0, desiredHeight);
            set => base.MinimumSize = value;
        }

        [JetBrains.Annotations.UsedImplicitly]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            // Together with MinimumSize this pins the height to desiredHeight; width may grow up
            // to 0x4000 (16384).
            get => new Size(0x4000, desiredHeight);
            set => base.MaximumSize = value;
        }

        // The dialogs' designer code brackets the panel's set-up with these; there is nothing to defer.
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>
        /// Recomputed on every read from the current skin's X01 image height, scaled for this
        /// control by the DPI helper.
        /// </summary>
        private int desiredHeight =>
            HighDpiFormCalculationHelper.CalculateDpiAwareSize(this,
                SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder
                    .X01
                    .Height,
                addForHighDpiOnly);
    }
}
