/*
 * Binds a MySpinEdit synchronously, exchanging its numeric Value as invariant-culture text so the
 * decimal separator is a dot whatever the user's locale; the async members throw.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding
{
    internal sealed class MySpinEditUsageBinder
        : UsageBinderBase
    {
        public MySpinEditUsageBinder(Control control)
            : base(control)
        {
        }

        private new MySpinEdit Control
            => (MySpinEdit)base.Control;

        public override bool WantAsync => false;

        public override void BindToValueChanges(System.EventHandler action)
        {
            // The handler is attached to both events, so one edit can invoke it more than once if
            // the control raises both.
            Control.ValueChanged += action;
            Control.EditValueChanged += action;
        }

        /// <summary>
        /// For example, a Value of 12.5 gives "12.5" even when the current culture writes "12,5".
        /// </summary>
        public override string GetText()
            => Control.Value.ToString(CultureInfo.InvariantCulture).Trim();

        public override void SetText(string value)
            => Control.Value = ConvertHelper.ToDecimal(value?.Trim(), CultureInfo.InvariantCulture);

        public override System.Threading.Tasks.Task<string> GetTextAsync() => throw new NotImplementedException();

        public override System.Threading.Tasks.Task SetTextAsync(string value) => throw new NotImplementedException();
    }
}
