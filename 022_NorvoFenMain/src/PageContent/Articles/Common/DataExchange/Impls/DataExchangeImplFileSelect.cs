/*
 * Exchanges a file-selection field. Before the controls are initialized, the definition's allowed
 * file types and its none-button setting are copied onto the file control. The value itself is
 * transferred by a generic IGetSetValue exchange. Live reads report no value.
 */
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplFileSelect : DataExchangeImplBase
{
    public DataExchangeImplFileSelect(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();

        var methodControl = (FileEnterUserControl)control;

        var fileDefinition = (WebStyleFieldDefinitionFileSelect)FieldDefinition;
        // These settings are applied only before initialization, so later exchanges leave the
        // control's configuration unchanged.
        if (!exchangeContext.ControlsInitialized)
        {
            methodControl.AllowedFileTypes = fileDefinition.AllowedFileTypes;
            methodControl.EnableNoneButton = fileDefinition.EnableNoneButton;
        }

        // The generic exchange moves the value in either direction. Its result is not used; this
        // method returns its own empty result.
        new DataExchangeImplGenericGetSetValue(FieldDefinition).ExchangeControlsData(exchangeDirection, control, onlyArticleStyle,
            exchangeContext, wantValidate, liveOtherValues, options);

        return theResult;
    }

    public override bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
