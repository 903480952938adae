/*
 * Picks a binder for a control by its exact runtime type and falls back to NormalUsageBinder for
 * anything unlisted, including subclasses of the listed control types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;

namespace NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.UsageBinding
{
    internal static class UsageBinderFactory
    {
        public static IUsageBinder Create( Control control )
        {
            // The map is rebuilt on every call and its lambdas capture control, so only the
            // matched binder is constructed.
            Dictionary<Type, Func<IUsageBinder>> map = new()
            {
                [typeof( MySpinEdit )] = () => new MySpinEditUsageBinder( control ),
                [typeof( BrowserBasedHtmlEditor )] = () => new BrowserBasedHtmlEditorUsageBinder( control ),
                [typeof( MyComboBoxEdit )] = () => new MyComboBoxEditUsageBinder( control ),
                [typeof( SingleHeadlineUserControlNew )] = () => new SingleHeadlineUserControlBinder( control )
            };

            // A null control throws a NullReferenceException at GetType.
            return map.TryGetValue( control.GetType(), out Func<IUsageBinder> factory )
                ? factory()
                : new NormalUsageBinder( control );
        }
    }
}
