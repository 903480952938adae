/*
 * Group box for arrow dialogs. At runtime it takes its caption font and background colour from the
 * skin configuration. Its padding is held at a fixed default that SetPaddingToDpiScaled can switch
 * to a DPI-scaled version. Enabled is replaced so that only its child controls are disabled.
 * DefPadding is the single source for DefaultPadding, the Padding getter and every Padding set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Internal;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGroup
{
    public class MyGroupControlForArrowDialogs : GroupControl
    {
        #region FIELDS
        /// <summary>
        /// Left, top, right and bottom in unscaled pixels. The helper scales them against this
        /// control each time DefPaddingScaled is read.
        /// </summary>
        static readonly Padding DefPaddingUnscaled = new Padding(38, 17, 39, 39);

        private Padding DefPaddingScaled
        {
            get { return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, DefPaddingUnscaled); }
        }

        public void SetPaddingToDpiScaled()
        {
            // Order matters here. The Padding setter ignores its value and writes DefPadding, so
            // DefPadding must be changed first.
            DefPadding = DefPaddingScaled;
            Padding = DefPadding;
        }
        Padding DefPadding { get; set; } = DefPaddingUnscaled;
        bool _enabled;
        #endregion
        #region CONSTRUCTOR
        public MyGroupControlForArrowDialogs()
            : base()
        {
            // In the designer the skin lookups are skipped, so the default font and colour stay.
            if(DesignModeHelper.IsDesignMode == false)
            {
                AppearanceCaption.Font = ProducerSkinManager.Instance.Common.GroupBoxTitleFont;
                AppearanceCaption.Options.UseFont = true;
                Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin
                    .ArrowImageListBoxAppearanceInfos.GroupBoxBackgroundColor;
                Appearance.Options.UseBackColor = true;
            }
            // The shadow flag starts from the base state at construction; changes to base.Enabled
            // made later are never read back into it.
            _enabled = base.Enabled;
        }
        #endregion
        #region PUBLIC PROPERTIES
        /// <summary>
        /// Relevant for making MyGroupControl grayed out.
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                // Only the children present at this moment are updated. Controls added afterwards
                // keep their own Enabled value.
                updateChildrenEnabled();
            }
        }
        /// <summary>
        /// Disables collection elements (Controls) but leaves MyGroupControl itself normally enabled.
        /// </summary>
        void updateChildrenEnabled()
        {
            foreach(Control ctrl in Controls)
            {
                ctrl.Enabled = _enabled;
            }
        }
        #endregion


        protected override Padding DefaultPadding
        {
            get {return DefPadding;}
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Padding Padding
        {
            get {return DefPadding;}
            // Nothing will be below, in effect.
            set
            {
                base.Padding = DefPadding;
            }
        }
        // Hide the AppearanceCaption shadow property from Design usage. It just confuses.
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override AppearanceObject AppearanceCaption
        {
            get {return base.AppearanceCaption;}
        }
    }
}
