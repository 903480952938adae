/*
 * Code-behind for a Blazor component that edits a legal entity's guarantee settings, taking an
 * edit model, a language code and a change callback. It offers two notice sources. The first is
 * labelled with the display name of the culture resolved for the language code, or with a fallback
 * label naming the raw code when resolution throws InvalidOperationException.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Globalization;
using System.Threading.Tasks;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.Shop.UI;
using NorvoFen.Main.Shop.UI.LegalEntities;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.UI.Common;

public partial class ShopGuaranteeSettingsComponent : RalvenorComponentBase
{
    [Parameter]
    [EditorRequired]
    public ShopLegalEntityGuaranteeEditModel Model { get; set; }

    [Parameter]
    public string LanguageCode { get; set; }

    [Parameter]
    public EventCallback Changed { get; set; }

    private Task NotifyChanged() => Changed.InvokeAsync();

    /// <summary>
    /// A new two-element array is built on each read: value 0 is the official template and value 1
    /// is the entity's own template.
    /// </summary>
    private ShopGuaranteeChoice[] noticeSources
    {
        get
        {
            return new[]
            {
                new ShopGuaranteeChoice(0, officialTemplateName),
                new ShopGuaranteeChoice(1, "Eigene amtliche Vorlage")
            };
        }
    }

    private string officialTemplateName
    {
        get
        {
            try
            {
                // The label follows LanguageCode each time it is read, because the culture is
                // resolved on every access.
                var culture = CultureInfo.GetCultureInfo(ShopGuaranteeDocuments.ResolveOfficialNoticeLanguage(LanguageCode));
                return "Amtliche Vorlage (" + culture.DisplayName + ")";
            }
            catch (InvalidOperationException)
            {
                return "Keine amtliche Vorlage für " + LanguageCode;
            }
        }
    }
}
