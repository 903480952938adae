/*
 * Editor panel for a separator element of an HTML form, which has no fields to edit. Initialize
 * stores the element, and IsValidToStore runs the validator on a clone of it after the empty fill
 * step.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    public partial class FormElementEditSeparatorUserControl : DevExpressXtraUserControlBase, IFormElementControl
    {
        public FormElementEditSeparatorUserControl()
        {
            InitializeComponent();
        }

        void IFormElementControl.Initialize(WebArticle article, HtmlFormElementModel element)
        {
            this.Element = element;
        }

        private void coreFillControlsToItem(HtmlFormElementModel a)
        {
            // no values to take over
        }

        public bool IsValidToStore()
        {
            // If Initialize has not run, Element is null, so a null model goes to the fill step
            // and the validator.
            HtmlFormElementModel a = this.Element?.Clone();
            coreFillControlsToItem(a);
            return HtmlFormElementValidator.IsValid(a);
        }

        public HtmlFormElementModel Element { get; private set; }

        event EventHandler IFormElementControl.NeedUpdatUI
        {
            // Handlers are discarded, so subscribers are never called.
            add { }
            remove { }
        }
    }
}
