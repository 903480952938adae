/*
 * Shared base for the control binders: it stores the wrapped control once, readable only by
 * subclasses, and defaults IgnoreModifyCheck to false, so only binders that override it opt out.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding
{
    internal abstract class UsageBinderBase
        : IUsageBinder
    {
        public abstract bool WantAsync { get; }

        public abstract void BindToValueChanges(EventHandler action);

        public abstract string GetText();

        public abstract void SetText(string value);

        public abstract Task<string> GetTextAsync();

        public abstract Task SetTextAsync(string value);

        protected UsageBinderBase( Control control )
        {
            Control = control;
        }

        protected Control Control { get; }

        public virtual bool IgnoreModifyCheck => false;
    }
}
