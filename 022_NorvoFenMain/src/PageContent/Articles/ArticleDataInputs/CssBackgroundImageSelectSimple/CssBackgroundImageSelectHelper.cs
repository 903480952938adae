/*
 * Opens the simple background image edit form as a modal dialog for one field and returns the
 * edited model. It returns null if the dialog ends with any result other than OK. The model
 * reaches the form through a string-keyed dictionary that the content control reads by field name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple
{
    public static class CssBackgroundImageSelectHelper
    {
        public static CssBackgroundImageSelectSimpleModel DoSelectCssBackgroundImageWithDialog(IWin32Window owner,
            string fieldName, CssBackgroundImageSelectSimpleModel data, IArticleStyleLike style, bool isNew,
            Point? recommendedPosition = null, Action<CssBackgroundImageSelectSimpleModel> valueChanged = null)
        {
            var values = new StringObjectDictionary();

            // Stores the model under fieldName, which is the key the form's content control later
            // reads from values.
            CssBackgroundImageSelectSimpleController.PutModel(values, fieldName, data);

            using var frm = new CssBackgroundImageSelectSimpleEditForm();

            // Passes no live storage and no cancel button, so the form shows a single close button
            // that ends the dialog with OK.
            frm.SetInformation(values, fieldName, style, isNew, null, valueChanged, false);

            if (frm.ShowDialog(owner) != DialogResult.OK) return null;

            var value = frm.GetModel();

            return value;
        }
    }
}
