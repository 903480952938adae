/*
 * Groups what an editor connection needs: the control bindings, a display kind, a flag to skip the
 * modify check and two callbacks.
 */
using System;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor
{
    public sealed class ConnectInformation
    {
        public ConnectBindingInformation[] BindingInformation { get; set; }
        public DisplayKind DisplayKind { get; set; }
        public bool IgnoreModifyCheck { get; set; }
        public Action OnSelectedLegalEntityChanged { get; set; }
        public Action OnEditValueChanged { get; set; }
    }
}
