/*
 * Base dialog that loads its content asynchronously when first shown, then refreshes the UI, and
 * on close tells inline article editing to cancel highlighting unless in the designer. Derived
 * forms supply the list-filling and control-filling steps that load awaits in order.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.Main.PageContent.ParagraphColumns
{
   public class ParagraphAndColumEditFormBase : DevExpressXtraFormBase
   {
      protected void ShowHideSymlinkControl(ISymlinkableEntity entity)
      {
         // Searches nested controls; when the form has none, the null-conditional skips
         // initialization.
         var symlinkInfoControl = this.DeepFindControlOfType<SymlinkInfoControl>();
         symlinkInfoControl?.Initialize(entity.IsSymlink || entity.IsTarget);
      }


      protected override async void OnLoad(EventArgs e)
      {
         try
         {
            if (!DesignModeHelper.IsDesignMode)
            {
               this.CenterToParent();

               // Lists are filled before the item's values are written, so the controls have their
               // entries first.
               await this.InitiallyFillLists();
               await this.FillItemToControls();

               this.PerformUpdateUI(null);
            }

            // Runs only after both awaits finish, so Load handlers see filled controls; an
            // exception skips it.
            base.OnLoad(e);
         }
         catch (Exception ex)
         {
            MainHost.Instance.NotifyAboutException(ex);
         }
      }

      public DialogResult DoShowDialog(IWin32Window owner)
      {
         return this.ShowDialog(owner);
      }

      protected override void OnFormClosed(FormClosedEventArgs e)
      {
         base.OnFormClosed(e);

         if (DesignModeHelper.IsDesignMode == false && this.IsThrowing == false)
         {
            ArticleEditFormBase.NotifyInlineEditingToCancelHighlighting();
         }
      }
   }
}
