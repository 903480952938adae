/*
 * Options page for picking the application skin from a combo box of ProducerSkinType values.
 * FillItemToControls records the current unexpanded skin and shows it. FillControlsToItem compares
 * the selection with that record and, only when they differ, switches the skin and sets the
 * owner's NeedAskRestart flag. Initialize must receive the owning form before a changed skin is
 * saved, because _owner is then dereferenced without a null check.
 */
#nullable enable

using NorvoFen.Main.Shop.PaymentMethods;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.Tools.Options
{
    public partial class OptionsSkinContentControl : DevExpressXtraUserControlBase
    {
        OptionsForm? _owner;
        ProducerSkinType? _initialSkinType;

        public OptionsSkinContentControl()
        {
            InitializeComponent();

            bool isDesignMode = DesignModeHelper.IsDesignMode;
        }

        public void Initialize(OptionsForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            skinComboBox.FillList<ProducerSkinType>(false);
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            _initialSkinType = ProducerSkinManager.Instance.WhichSkinUnexpanded();
            skinComboBox.SetValue(_initialSkinType);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            var skinType1 = _initialSkinType;
            var skinType2 = skinComboBox.GetValue<ProducerSkinType>();

            // An empty selection compares as null, so it counts as a change whenever a skin was
            // recorded, and then switches to the default ProducerSkinType.
            if (skinType1 != skinType2)
            {
                ProducerSkinManager.Instance.SwitchSkin(skinComboBox.GetValue<ProducerSkinType>() ?? default, false);
                _owner!.NeedAskRestart = true;
            }
        }
    }
}
