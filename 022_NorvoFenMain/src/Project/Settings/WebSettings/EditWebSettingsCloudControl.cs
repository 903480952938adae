/*
 * Binds two check boxes to the project held by MainHost: whether it opens in cloud mode and
 * whether lock mode is on. FillItemToControls reloads the project's dynamic settings, then copies
 * both flags into the boxes, and FillControlsToItem writes the box states back. Clicking the info
 * icon runs the online command "CloudProject".
 */
using System;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;

namespace NorvoFen.Main.Project.Settings.WebSettings
{
   public partial class EditWebSettingsCloudControl : DevExpressXtraUserControlBase
   {
      public EditWebSettingsCloudControl()
      {
         InitializeComponent();

         // LockMode-Checkbox darf nicht immer angezeigt werden,
         // sondern dem Konfigurationswert entsprechend.
         // Im DesignMode, weil sonst Designer nichts angezeigt wird, die Prüfung ignorieren.
         if ((!DesignModeHelper.IsDesignMode) && (!ProjectLockManager.DefaultAllowLockMode))
         {
            // Unchecking as well as hiding matters, because FillControlsToItem still reads the
            // hidden box and so writes lock mode as false.
            this.isProjectLockCheckEdit.Visible = false;
            this.isProjectLockCheckEdit.Checked = false;
         }
      }

      public void Initialize(EditWebSettingsForm owner)
      {
         _owner = owner;
      }

      /// <summary>
      /// Looked up on every access rather than cached, so reads and writes follow whichever project
      /// MainHost holds at that moment.
      /// </summary>
      static WebProject webProject => MainHost.Instance.Project;

      public override void FillControlsToItem()
      {
         base.FillControlsToItem();

         webProject.CloudManager.IsCloudMode = isCloudProjectCheckEdit.Checked;
         webProject.ProjectLockManager.IsLockMode = isProjectLockCheckEdit.Checked;
      }

      public override void FillItemToControls()
      {
         base.FillItemToControls();

         webProject.SettingsDynamic.Reload();

         isCloudProjectCheckEdit.Checked = webProject.CloudManager.IsCloudMode;
         isProjectLockCheckEdit.Checked = webProject.ProjectLockManager.IsProjectLockMode;
      }

      private void cloudProjectInfoBox_Click(object sender, EventArgs e)
      {
         MainHost.Instance.ExecuteOnlineCommand("CloudProject");
      }
   }
}
