/*
 * Fallback binder for any control without a dedicated binder, working synchronously on the base
 * Control.Text property and the TextChanged event; the async members throw.
 */
using System;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding
{
    internal sealed class NormalUsageBinder
        : UsageBinderBase
    {
        public NormalUsageBinder( System.Windows.Forms.Control control )
            : base( control )
        {
        }

        public override bool WantAsync => false;

        public override void BindToValueChanges(System.EventHandler action)
        {
            Control.TextChanged += action;
        }

        /// <summary>
        /// Text is trimmed on both read and write, so leading or trailing spaces never pass through
        /// this binder.
        /// </summary>
        public override string GetText()
            => Control.Text.Trim();

        public override void SetText(string value)
            => Control.Text = value?.Trim();

        public override System.Threading.Tasks.Task<string> GetTextAsync() => throw new NotImplementedException();

        public override System.Threading.Tasks.Task SetTextAsync(string value) => throw new NotImplementedException();
    }
}
