/*
 * A user control showing a label and a text box for extra HTML attributes, trimmed on read.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    public partial class FieldOptionsControl : DevExpressXtraUserControlBase
    {
        public FieldOptionsControl()
        {
            InitializeComponent();
        }
    }
}
