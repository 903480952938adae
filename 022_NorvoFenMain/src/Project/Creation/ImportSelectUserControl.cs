/*
 * Lets the user enter an import source, either a web address or a local folder, and turns it into
 * an ImportWorkerInformation for the import. The entered text is restored from PersistanceHelper
 * on Load and saved back on the host form's FormClosing, both under the editor's name plus
 * ".Text". Each edit calls NotifyNeedUpdateUI and then PerformUpdateUI, and DoUpdateUI lets the
 * base update run only when UuiController allows it.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Large;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.Behaviors;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeGui.ExtendedControls;
using ZetaShortPaths;
using Control = System.Windows.Forms.Control;
using TextEdit = DevExpress.XtraEditors.TextEdit;

namespace NorvoFen.Main.Project.Creation;

public partial class ImportSelectUserControl : DevExpressXtraUserControlBase
{
   public ImportSelectUserControl()
   {
      InitializeComponent();
      // URL autocompletion is attached only at runtime; in design mode the editor stays as
      // InitializeComponent built it.
      if (!DesignModeHelper.IsDesignMode)
      {
         DevExpressHelper.MakeAutoComplete(importSourceLocationTextEdit, AutoCompleteMode.Suggest, AutoCompleteSource.AllUrl);
      }
   }

   /// <summary>
   /// The text is trimmed before testing. It is valid if it is an accepted web address, or if it
   /// looks like a file path and names an existing directory. A path to an existing file fails the
   /// second test because Directory.Exists is false for it.
   /// </summary>
   public bool IsValid()
   {
      string txt = importSourceLocationTextEdit.Text.Trim();
      bool result = WwwHelper.IsValidEnteredWwwAddress(txt) || (ProducerFileHelper.IsFilePath(txt) && Directory.Exists(txt));
      return result;
   }

   public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
   {
      if (information.CanDoUpdateUI(UuiController))
      {
         base.DoUpdateUI(information);
      }
   }

   private void importSourceLocationTextEdit_EditValueChanged(object sender, EventArgs e)
   {
      doPerformUpdateUI();
   }

   private void doPerformUpdateUI()
   {
      NotifyNeedUpdateUI();
      PerformUpdateUI(null);
   }

   private void importFromLocalDirectory_Click(object sender, EventArgs e)
   {
      // The hard cast throws if the host does not implement IGlobalFolderEnvironment; the
      // null-conditionals only turn a missing host or projects folder into a null start location.
      var location = ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.ProjectsFolder?.FullName;
      var form = new SelectWebProjectHelper(FindForm(), location);
      if (form.ShowDialog() == DialogResult.OK)
      {
         // A dialog that returns OK without a folder clears the editor instead of keeping the old
         // text.
         importSourceLocationTextEdit.Text = form.FolderPath?.FullName ?? string.Empty;
         doPerformUpdateUI();
      }
   }

   private void onlyDownloadCheckEdit_CheckedChanged(object sender, EventArgs e)
   {
      doPerformUpdateUI();
   }

   private void downloadToFolderTextEdit_EditValueChanged(object sender, EventArgs e)
   {
      doPerformUpdateUI();
   }

   public void ClaimFocus()
   {
      importSourceLocationTextEdit.Focus();
      // Puts the caret after the last character with nothing selected.
      importSourceLocationTextEdit.Select(importSourceLocationTextEdit.Text.Length, 0);
   }

   private void ImportSelectUserControl_Load(object sender, EventArgs e)
   {
      importSourceLocationTextEdit.Text = ConvertHelper.ToString(PersistanceHelper.RestoreValue(nameof(importSourceLocationTextEdit) + ".Text", importSourceLocationTextEdit.Text)) ?? string.Empty;

      Form form = FindForm();
      // The value is saved only if the control already sits in a form when Load runs.
      if (form != null)
      {
         form.FormClosing += (_, _) =>
                             {
                                PersistanceHelper.SaveValue(nameof(importSourceLocationTextEdit) + ".Text",
                                                            importSourceLocationTextEdit.Text.Trim());
                             };
      }
   }

   /// <summary>
   /// An existing local directory is passed through unchanged; any other text goes through
   /// MakeRealWwwAddress. Each call creates a fresh download folder name from a new GUID under the
   /// temp path, so repeated imports never share a folder. FinishAction is left null for the caller
   /// to set.
   /// </summary>
   public ImportWorkerInformation GetInformation()
   {
      string importSourceUrl = importSourceLocationTextEdit.Text.Trim();
      var information = new ImportWorkerInformation()
                        {
                           SourceUrl =
                              (ProducerFileHelper.IsFilePath(importSourceUrl) && Directory.Exists(importSourceUrl))
                                 ? importSourceUrl
                                 : WwwHelper.MakeRealWwwAddress(importSourceUrl),
                           DownloadOnlyNoImport = false,
                           DownloadToFolderPath = ZspPathHelper.Combine(Path.GetTempPath(), "zp-import-" + Guid.NewGuid().ToString()),//  temp
                           RebuildAfterImport = true
                        };
      return information;
   }

   private void ctrlKeyTimer_Tick(object sender, EventArgs e)
   {
   }

   private void ImportSelectUserControl_VisibleChanged(object sender, EventArgs e)
   {
      // The timer runs only while the control is visible.
      ctrlKeyTimer.Enabled = Visible;
   }

   private void myHyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
   {
      MainHost.Instance.ExecuteOnlineCommand("import-website-what-is-this");
   }
}

/// <summary>
/// Settings that GetInformation fills for one import run; FinishAction receives the resulting
/// WebProject if a caller assigns it.
/// </summary>
public class ImportWorkerInformation
{
   public string SourceUrl { get; set; }

   public string DownloadToFolderPath { get; set; }

   public bool DownloadOnlyNoImport { get; set; }

   public bool RebuildAfterImport { get; set; }

   public Action<RuntimeBusinessLogic.Webbing.Projects.WebProject> FinishAction { get; set; }
}
