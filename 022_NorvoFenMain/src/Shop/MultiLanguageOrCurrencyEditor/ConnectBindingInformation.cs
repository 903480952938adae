/*
 * Pairs one Windows Forms control with a multi-language text, a property mode, a key and two
 * untyped tags. The extension methods then resolve a code for such a pairing from a legal entity.
 * The view-model overload checks its arguments and delegates to the model overload, which chooses
 * the code by the pairing's mode.
 */
using System;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor
{
    /// <summary>
    /// A mutable holder with no validation, so any property here may be null or unset.
    /// </summary>
    public sealed class ConnectBindingInformation
    {
        public Control BindedControl { get; set; }
        public NorvoFen.RuntimeBusinessLogic.Shop.Models.MultiLanguage.MultiLanguageText BindedText { get; set; }
        public PropertyMode PropertyMode { get; set; }
        public string Key { get; set; }
        public object Tag1 { get; set; }
        public object Tag2 { get; set; }
    }

    public static class ConnectBindingInformationExtensions
    {
        public static string Code(this ConnectBindingInformation information, NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopLegalEntityViewModel legalEntity)
        {
            if (information == null) { throw new ArgumentNullException("information"); }
            if (legalEntity == null) { throw new ArgumentNullException("legalEntity"); }
            // Passes the wrapped Model on, so a view model whose Model is null fails in the other
            // overload's null check.
            return information.Code(legalEntity.Model);
        }

        public static string Code(this ConnectBindingInformation information, ShopLegalEntityModel legalEntity)
        {
            if (information == null) { throw new ArgumentNullException("information"); }
            if (legalEntity == null) { throw new ArgumentNullException("legalEntity"); }

            // Only PropertyMode.LanguageCode maps to a code; every other mode throws
            // ArgumentOutOfRangeException, so callers must not resolve codes for currency bindings
            // here.
            switch (information.PropertyMode)
            {
                // Returns the entity's value as stored, with no fallback when it is null or empty.
                case PropertyMode.LanguageCode: return legalEntity.LanguageCode;
                default: throw new ArgumentOutOfRangeException();
            }
        }
    }
}
