/*
 * Exchanges a checked-list field between a checked list box and the host's element values. The
 * value is held as one string of the checked item keys, joined by the field's separator. Storing
 * joins the second tuple element of each checked item. Loading splits the stored string, unchecks
 * every item, then checks each item whose key matches without regard to case. Live reads always
 * report no value.
 */
using System;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;

public class DataExchangeImplCheckedList : DataExchangeImplBase
{
    public DataExchangeImplCheckedList(WebStyleFieldDefinitionBase fieldDefinition) : base(fieldDefinition)
    {
    }

    public override ExchangeResult ExchangeControlsData(DataExchangeDirection exchangeDirection,
        System.Windows.Forms.Control control, bool onlyArticleStyle, ExchangeContext exchangeContext,
        bool wantValidate, ISimpleLiveNameValueStorage liveOtherValues, AdditionalExchangeOptions options)
    {
        var theResult = new ExchangeResult();

        // The control must be this list box type and the definition a checked-list definition;
        // otherwise these casts throw.
        var methodControl = (MyCheckedListBoxControl)control;
        var initControls = exchangeContext.ControlsInitialized;

        var fieldDefinition = (WebStyleFieldDefinitionCheckedList)FieldDefinition;

        var separator = fieldDefinition.Separator;

        if (exchangeDirection == DataExchangeDirection.FromControlToItem)
        {
            // ReSharper disable once ReplaceWithStringIsNullOrEmpty
            if (FieldDefinition.Name == null || FieldDefinition.Name.Length == 0)
            {
                // A field without a name has no slot to write into, so the entry under that name
                // is removed instead.
                exchangeContext.Host.ElementValues.Remove(FieldDefinition.Name);
            }
            else
            {
                // The joined string is validated with the host's headline text before it is
                // stored. For example, checked keys "a" and "b" with separator ";" are stored as
                // "a;b".
                exchangeContext.Host.ElementValues[FieldDefinition.Name] =
                    DataExchangeController.CheckValidateValue(getValue(methodControl, separator),
                        exchangeContext.Host.HeadlineText, FieldDefinition, wantValidate);
            }
        }
        else
        {
            // The stored object is converted to a string here; setValue then treats null as an
            // empty string.
            setValue(methodControl, separator, ConvertHelper.ToString(exchangeContext.Host.ElementValues[FieldDefinition.Name]));
        }

        return theResult;
    }

    private static void setValue(DevExpress.XtraEditors.BaseCheckedListBoxControl control,
        string separator, string elementValue)
    {
        // Null becomes an empty string, so loading a missing value simply leaves every item
        // unchecked.
        if (elementValue == null)
            elementValue = string.Empty;

        // RemoveEmptyEntries drops blank parts, so "a;;b;" yields only "a" and "b", and an empty
        // string yields no keys.
        var files = elementValue.Split(new[] { separator },
            StringSplitOptions.RemoveEmptyEntries);

        // Unchecking first makes the stored string the complete checked state, instead of adding
        // to whatever was checked before.
        control.UnCheckAll();

        foreach (var file in files)
        {
            // Every item is compared, so items that share a key are all checked. Keys that match
            // no item are ignored.
            for (var i = 0; i < control.ItemCount; i++)
            {
                // Each item's value must be a Tuple<string, string> whose second element is the
                // stored key; any other value makes this cast throw.
                var itemText = (Tuple<string, string>)((DevExpress.XtraEditors.Controls.ListBoxItem)control.Items[i]).Value;
                if (file.EqualsNoCase(itemText.Item2))
                    control.SetItemChecked(i, true);
            }
        }
    }

    private static string getValue(DevExpress.XtraEditors.BaseCheckedListBoxControl control,
        string separator)
    {
        // Keys appear in the order of the control's CheckedItems collection.
        var stringsList = (from DevExpress.XtraEditors.Controls.CheckedListBoxItem item in control.CheckedItems
                           select ((Tuple<string, string>)((DevExpress.XtraEditors.Controls.ListBoxItem)item).Value).Item2).ToList();

        return string.Join(separator, stringsList);
    }

    /// <summary>
    /// Returning false lets ReadOneField go on to the next field entry.
    /// </summary>
    public override bool ReadControlData(string key, out string value, System.Windows.Forms.Control control,
        bool onlyArticleStyle, ExchangeContext exchangeContext, bool wantValidate, AdditionalExchangeOptions options)
    {
        value = null;
        return false;
    }
}
