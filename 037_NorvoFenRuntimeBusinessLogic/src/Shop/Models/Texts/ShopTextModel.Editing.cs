using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;

// The text's wordings of all languages as one group, as the main program's text editors switch between the legal entities.
public partial class ShopTextModel
{
    public MultiLanguageTextGroup ToMultiLanguageText(ShopContext? context = null) =>
        ShopMultiLanguageBinding.ToGroup(Languages, nameof(ShopTextLanguageModel.Value));

    public void FromMultiLanguageText(MultiLanguageTextGroup group, ShopContext context) =>
        ShopMultiLanguageBinding.FromGroup(group, Languages ??= new(), code => GetLanguage(code, context));
}
