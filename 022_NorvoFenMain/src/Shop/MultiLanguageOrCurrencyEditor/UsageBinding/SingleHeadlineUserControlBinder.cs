/*
 * Binds a SingleHeadlineUserControlNew synchronously through its Text property, reporting edits
 * via its ContentChanged event rather than TextChanged; the async members throw.
 */
using System;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding
{
    internal sealed class SingleHeadlineUserControlBinder
        : UsageBinderBase
    {
        public SingleHeadlineUserControlBinder( Control control )
            : base( control )
        {
        }

        /// <summary>
        /// Hides the base Control with a typed cast so that the headline-specific ContentChanged
        /// event is reachable.
        /// </summary>
        private new SingleHeadlineUserControlNew Control
            => ( SingleHeadlineUserControlNew ) base.Control;

        // sync
        public override bool WantAsync => false;

        public override void BindToValueChanges(System.EventHandler action)
        {
            Control.ContentChanged += action;
        }

        public override string GetText()
            => Control.Text.Trim();

        /// <summary>
        /// Null becomes an empty string here, unlike in the combo box binder, so the headline
        /// control never receives null.
        /// </summary>
        public override void SetText(string value)
            => Control.Text = value?.Trim() ?? string.Empty;

        public override System.Threading.Tasks.Task<string> GetTextAsync() => throw new NotImplementedException();

        public override System.Threading.Tasks.Task SetTextAsync(string value) => throw new NotImplementedException();
    }
}
