/*
 * A shop article panel for showing a base price (Grundpreis): it hands its designer-built check
 * box, spin edits, unit combo boxes and labels to GrundpreisControlHelper through the
 * IGrundpreisControl interface. The helper is initialized in the constructor, outside design mode,
 * and later does the recalculation and the CanStore check for this control. Price and currency are
 * read from the owning article editor, which is set by Initialize. So Initialize must be called
 * before those two values are used.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Grundpreis;
using static NorvoFen.Main.Tools.UpdateUIInformationExtensions;

namespace NorvoFen.Main.Shop.Articles
{
    public partial class ShopArticleGrundpreisControl : DevExpressXtraUserControlBase, IGrundpreisControl
    {
        #region Private Fields

        /// <summary>
        /// Set only by Initialize, and read for Preis and CurrencyCode.
        /// </summary>
        private ShopArticleCoreEditControl? _owner;

        #endregion

        #region Public Constructors

        public ShopArticleGrundpreisControl()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Leave it, otherwise problems in designer!
            if (DesignModeHelper.IsDesignMode == false)
            {
                GrundpreisControlHelper.Initialize(this, this);
            }
        }

        #endregion

        /// <summary>
        /// A separate owner slot from _owner; Initialize does not set it.
        /// </summary>
        DevExpressXtraUserControlBase? IGrundpreisControl.Owner { get; set; }

        #region IGrundpreisControl
        /// <summary>
        /// Both values come through _owner, so they need Initialize to have run first.
        /// </summary>
        decimal IGrundpreisControl.Preis => _owner.Preis;
        string IGrundpreisControl.CurrencyCode => _owner.CurrencyCode;

        /// <summary>
        /// Explicit interface members expose the private designer fields to the helper, without
        /// making them public on the control.
        /// </summary>
        MyCheckEdit IGrundpreisControl.GrundpreisCheckEdit => grundpreisCheckEdit;

        MyLabelControl IGrundpreisControl.GrundpreisLabel => grundpreisLabel;

        MySpinEdit IGrundpreisControl.GrundpreisMasseinheitValueControl => grundpreisMasseinheitValueControl;

        MyLabelControl IGrundpreisControl.GrundpreisMasseinheitLabel => grundpreisMasseinheitLabel;

        MyComboBoxEdit IGrundpreisControl.GrundpreisMasseinheitUnitControl => grundpreisMasseinheitUnitControl;

        MySpinEdit IGrundpreisControl.GrundpreisBasiseinheitValueControl => grundpreisBasiseinheitValueControl;

        MyLabelControl IGrundpreisControl.GrundpreisBasiseinheitLabel => grundpreisBasiseinheitLabel;

        MyComboBoxEdit IGrundpreisControl.GrundpreisBasiseinheitUnitControl => grundpreisBasiseinheitUnitControl;
        #endregion

        public NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis.ShopCalculatedGrundpreis? LatestCalculationResult { get; set; }
        public void NeedRecalculateValues()
        {
            // All recalculation is delegated to the helper, with this control passed as its
            // interface.
            GrundpreisControlHelper.RecalcEverything(this);
        }

        #region Private Methods

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when the information allows an update for this control's
            // UuiController.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);   
            }
        }

        public bool CanStore => GrundpreisControlHelper.CanStore(this);

        private void mySimpleSvgPictureControl2_Click(object? sender, EventArgs e)
        {
            // The help icon runs a named online command with no argument.
            MainHost.Instance.ExecuteOnlineCommand("ShopGrundpreisFuerArtikelHelp", null);
        }

        private void ShopArticleGrundpreisControl_Load(object? sender, EventArgs e)
        {
            // Runs one UI update as soon as the control loads.
            this.PerformUpdateUI(null);
        }

        public void Initialize(ShopArticleCoreEditControl owner)
        {
            _owner = owner;
        }

        #endregion
    }
}
