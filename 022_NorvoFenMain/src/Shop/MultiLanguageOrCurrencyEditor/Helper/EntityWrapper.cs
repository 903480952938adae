using System;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

// ReSharper disable ConvertSwitchStatementToSwitchExpression

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.Helper
{
    /// <summary>
    /// Wraps a legal entity so lists show either its full text or only its language code, as chosen
    /// at construction.
    /// </summary>
    internal sealed class EntityWrapper
    {
        private readonly DisplayKind displayKind;

        /// <summary>
        /// Erstellt einen neue Instance von <see cref="EntityWrapper"/>.
        /// </summary>
        /// <param name="model">The <see cref="ShopLegalEntityViewModel"/> this <see cref="EntityWrapper"/> should wrap.</param>
        public EntityWrapper( ShopLegalEntityViewModel model, DisplayKind displayKind )
        {
            this.displayKind = displayKind;
            Model = model;
        }

        /// <summary>
        /// Gets the wrapped <see cref="ShopLegalEntityViewModel"/>.
        /// </summary>
        public ShopLegalEntityViewModel Model { get; }

        /// <inheritdoc/>
        public override string ToString()
        {
            string result;
            // An unhandled DisplayKind value throws rather than showing an empty or misleading
            // label.
            switch ( displayKind )
            {
                case DisplayKind.All:
                    result = Model.ToString();
                    break;

                case DisplayKind.Language:
                    // Upper-cased with the invariant culture so the code reads the same in every
                    // UI culture, e.g. "de" becomes "DE"; a null LanguageCode throws.
                    result = Model.LanguageCode.ToUpperInvariant();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return result;
        }
    }
}
