using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.Main.Shop.Filling;

public partial class ShopActivateAndFillWizardForm : DevExpressXtraFormBase
{
}
