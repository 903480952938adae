/*
 * Adapts a BrowserBasedHtmlEditor to the binder contract through async reads and writes only:
 * WantAsync is true, so callers must use GetTextAsync and SetTextAsync, because GetText and
 * SetText throw NotImplementedException.
 */
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding
{
    internal sealed class BrowserBasedHtmlEditorUsageBinder
        : UsageBinderBase
    {
        public BrowserBasedHtmlEditorUsageBinder(Control control)
            : base(control)
        {
        }

        /// <summary>
        /// Casts the stored control on each access, so passing any other control type ends in an
        /// InvalidCastException; the factory avoids this by matching the exact runtime type before
        /// creating this binder.
        /// </summary>
        private new BrowserBasedHtmlEditor Control
            => (BrowserBasedHtmlEditor)base.Control;

        // sync methods are not supported; force async flow.
        public override bool WantAsync => true;

        public override void BindToValueChanges(System.EventHandler action)
        {
        }

        public override string GetText() =>
            throw new System.NotImplementedException();

        public override void SetText(string value) =>
            throw new System.NotImplementedException();

        public override async System.Threading.Tasks.Task<string> GetTextAsync()
            => await Control.GetControlValueAsync();

        public override async System.Threading.Tasks.Task SetTextAsync(string value)
            => await Control.SetControlValueAsync(value);

        public override bool IgnoreModifyCheck => true;
    }
}
