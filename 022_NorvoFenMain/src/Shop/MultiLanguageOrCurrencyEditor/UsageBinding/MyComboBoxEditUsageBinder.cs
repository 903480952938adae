/*
 * Binds a MyComboBoxEdit synchronously by reading and writing its EditValue as trimmed text and
 * forwarding its EditValueChanged event to the caller's handler; the async members throw.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding
{
    internal sealed class MyComboBoxEditUsageBinder
        : UsageBinderBase
    {
        public MyComboBoxEditUsageBinder(Control control)
            : base(control)
        {
        }

        private new MyComboBoxEdit Control
            => (MyComboBoxEdit)base.Control;

        public override bool WantAsync => false;

        public override void BindToValueChanges(System.EventHandler action)
        {
            Control.EditValueChanged += action;
        }

        /// <summary>
        /// A null EditValue yields null rather than an empty string, and a value such as " EUR "
        /// comes back as "EUR".
        /// </summary>
        public override string GetText()
            => Control.EditValue?.ToString()?.Trim();

        public override void SetText(string value)
            => Control.EditValue = value?.Trim();

        public override System.Threading.Tasks.Task<string> GetTextAsync() => throw new NotImplementedException();

        public override System.Threading.Tasks.Task SetTextAsync(string value) => throw new NotImplementedException();
    }
}
