/*
 * Reads the current value of one named field straight from the editor controls, without going
 * through the stored element values. ReadOneField walks the combined field entries in list order
 * and asks each entry's exchange information to read its control. The first entry that reports a
 * match supplies the value. GenericReadControlValue is the shared reader for controls that
 * implement IGetSetValue: it matches the field name without regard to case, runs the control value
 * through the normal validation check and converts it to a string.
 */
using System.Collections.Generic;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

public static class DataLiveReadController
{
    /// <summary>
    /// Returns true with the value from the first entry that claims the key. For an empty list, or
    /// when no entry matches, value is null and the result is false.
    /// </summary>
    public static bool ReadOneField(string key, out string value,
        IList<FieldCreationAndExchangeCombinedInformation> combinedInformations, bool onlyArticleStyle,
        ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        foreach (var combinedInformation in combinedInformations)
            if (readOneField(key, out value, combinedInformation, onlyArticleStyle, exchangeContext, wantValidate,
                    options))
                return true;

        value = null;
        return false;
    }

    private static bool readOneField(string key, out string value,
        FieldCreationAndExchangeCombinedInformation combinedInformation, bool onlyArticleStyle,
        ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        // Entries without created control information or without a control are skipped, so fields
        // not yet built never answer a lookup.
        if (combinedInformation.FieldCreationInformation?.Control != null)
            return combinedInformation.ItemExchangeInformation.ReadControlData(key, out value,
                combinedInformation.FieldCreationInformation.Control, onlyArticleStyle, exchangeContext, wantValidate,
                options);

        value = null;
        return false;
    }

    public static bool GenericReadControlValue(string key, out string value, System.Windows.Forms.Control control,
        ExchangeContext exchangeContext, bool wantValidate, WebStyleFieldDefinitionBase fieldDefinition)
    {
        // Comparison ignores case, so the key "title" matches a field named "Title". Any other key
        // leaves value null and returns false, so the caller moves on to the next entry.
        if (fieldDefinition.Name.EqualsNoCase(key))
        {
            if (control is IGetSetValue control2)
            {
                // The value goes through the same CheckValidateValue call, with the host's
                // headline text, that a control-to-item exchange uses, so a live read returns what
                // a store would write. The host is null-checked here, so a missing host passes a
                // null headline text.
                value = ConvertHelper.ToString(DataExchangeController.CheckValidateValue(control2.ControlValue,
                    exchangeContext.Host?.HeadlineText, fieldDefinition, wantValidate));
                return true;
            }

            value = null;
            return false;
        }

        value = null;
        return false;
    }
}
