/*
 * Exchanges a URL selection between its UrlEnterUserControl and the host's element values. Each
 * call builds the control's options from the URL-select definition's flags. Reading from the
 * control stores the URL, checked by the validation helper, plus the link target and the no-follow
 * flag under keys derived from the field name. Writing to the control loads those three values
 * into the options and initializes the control with them.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplUrlSelect : DataExchangeImplBase
{
    public DataExchangeImplUrlSelect(WebStyleFieldDefinitionBase fieldDefinition)
        : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection, Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate,
        ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        ExchangeResult result = new ExchangeResult();
        UrlEnterUserControl uc = (UrlEnterUserControl)control;
        WebStyleFieldDefinitionUrlSelect sfd = (WebStyleFieldDefinitionUrlSelect)FieldDefinition;

        // Some definition flags map to differently named options: CanSelectPageItems feeds
        // CanSelectArticles, and CanEnterGenericUrl feeds CanEnterExternalUrl.
        UrlEnterInformation ei = new UrlEnterInformation()
        {
            HasNoLinkButton = sfd.CanSelectNoUrl,
            CanEnterExternalUrl = sfd.CanEnterGenericUrl,
            CanEnterLinkTarget = sfd.CanEnterLinkTarget,

            CanSelectFileAssets = sfd.CanSelectFileAssets,
            CanSelectLinkAssets = sfd.CanSelectLinkAssets,
            CanSelectImageAssets = sfd.CanSelectImageAssets,
            CanSelectArticles = sfd.CanSelectPageItems,
            CanSelectPages = sfd.CanSelectPages
        };

        // When the controls are not yet initialized and the direction is toward the control,
        // Initialize runs twice: first here with the flags only, then below with the stored
        // values.
        if (exchangeContext.ControlsInitialized == false)
        {
            uc.Initialize(ei);
        }

        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
        {
            UrlEnterResult resultInformation = uc.GetResult();
                
            // For a field named "link", the three values land under "link", "link_target" and
            // "link_nofollow". Only the URL passes through CheckValidateValue, and the target and
            // no-follow flag are stored as returned.
            exchangeContext.Host.ElementValues[FieldDefinition.Name] = DataExchangeController.CheckValidateValue(resultInformation.Url, exchangeContext.Host.HeadlineText,
                sfd, wantValidate);
            exchangeContext.Host.ElementValues[FieldDefinition.Name + "_target"] = resultInformation.Target;
            exchangeContext.Host.ElementValues[FieldDefinition.Name + "_nofollow"] = resultInformation.NoFollow;
        }
        else
        {
            // The "as string" casts yield null when a key holds a non-string value. The no-follow
            // entry goes through ConvertHelper.ToBoolean rather than a cast.
            ei.Url = exchangeContext.Host.ElementValues[FieldDefinition.Name] as string;
            ei.Target = exchangeContext.Host.ElementValues[FieldDefinition.Name + "_target"] as string;
            ei.NoFollow = ConvertHelper.ToBoolean(exchangeContext.Host.ElementValues[FieldDefinition.Name + "_nofollow"]);
                
            uc.Initialize(ei);
        }

        return result;
    }

    public override bool ReadControlData(string key, out string? value,
        Control control, bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
