/*
 * Loads the dialog's data when it opens and saves it when OK is clicked, with errors from either
 * path reported to MainHost instead of escaping. Outside design mode, loading fills the lists,
 * copies the item into the controls and then refreshes the UI, in that order. The OK handler keeps
 * the dialog open until the controls have been written back to the item.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Shop.ArticleOptions
{
    public partial class ShopArticleOptionEditForm : DevExpressXtraFormBase
    {
        private async void ShopArticleOptionEditForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (DesignModeHelper.IsDesignMode == false)
                {
                    this.CenterToParent();
                    // Lists are filled before the item is copied into the controls, and the OK
                    // button state is worked out last, from the filled controls.
                    await this.InitiallyFillLists();
                    await this.FillItemToControls();
                    await this.DoUpdateUIAsync();
                }
            }
            catch (System.Exception exp)
            {
                MainHost.Instance.NotifyAboutException(exp);
            }
        }

        private async void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The OK button has already set the form's result; clearing it keeps the dialog
                // open while the awaited save runs, and restoring it afterwards closes the dialog
                // with that result.
                var doBeforeDialogResult = this.DialogResult;
                this.DialogResult = DialogResult.None;
                try
                {
                    await this.FillControlsToItem();
                    this.DialogResult = doBeforeDialogResult;
                }
                catch (ValidationException)
                {
                    // On a validation failure the dialog stays open, and the rethrown exception is
                    // reported by the outer catch.
                    this.DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (System.Exception exp)
            {
                MainHost.Instance.NotifyAboutException(exp);
            }
        }
    }
}
