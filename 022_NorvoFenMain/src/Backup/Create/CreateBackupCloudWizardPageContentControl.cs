/*
 * Lets the user pick where a backup goes: a local folder, up to seven cloud locations, and
 * optionally their own web server. FillItemToControls fills the cloud slots from
 * CloudLocationController and restores the user's last choices, which are stored per user, with
 * the project's backup settings as fallback. FillControlsToItem saves the same keys back and
 * flushes them. The destination folder's full path lives in the button edit's Tag, and its Text
 * holds only a shortened display form. Every check box change goes through PerformUpdateUI to
 * DoUpdateUI. CanNext validates the choice, and FillInfos copies it into the backup worker
 * information.
 */
using System;
using System.IO;
using System.Linq;

using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using MoreLinq.Extensions;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.RuntimeGui.MiscTools;
using ZetaShortPaths;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.NativeDialogs;



namespace NorvoFen.Main.Backup.Create {

	public class CreateBackupCloudWizardPageContentControl : DevExpressXtraUserControlBase {
		/// <summary>
		/// Passed with ShortenedAlt as flipFirst to GetShortenedPath wherever the folder path is
		/// displayed: the fill, SetDefaults and the browse button.
		/// </summary>
		private const int ShortenedLength= 50;
		private const bool ShortenedAlt= true;

		/// <summary>
		/// Cache for canPublishOnline: null until first read, then fixed for the life of the
		/// control even if the project's publishing settings change.
		/// </summary>
		private bool? _canPublishOnline= null;

		/// <summary>
		/// Seven fixed slots, each pairing a cloud check box with its own Visible flag; slot i is
		/// bound to the i-th cloud location by index. Stays null in design mode, which is why later
		/// code checks it for null.
		/// </summary>
		private readonly CloudCheckBoxInfo[] _cloudCheckBoxes;

		private System.ComponentModel.IContainer components;
		private MyCheckEdit storeCloud1CheckEdit;
		private MyCheckEdit storeCloud2CheckEdit;
		private MyCheckEdit storeCloud3CheckEdit;
		private MyCheckEdit storeCloud4CheckEdit;
		private MyCheckEdit storeCloud5CheckEdit;
		private MyCheckEdit storeCloud6CheckEdit;
		private MyCheckEdit storeCloud7CheckEdit;
		private MyCheckEdit storeNormalLocationCheckEdit;
		private MyCheckEdit publishToFtpCheckBox;
		private MyButtonEdit BackupDestinationFolderPathControl;
		private MyHyperLinkEdit myHyperLinkEdit2;
		private MyNormalTablePanel myNormalTablePanel1;

		public CreateBackupCloudWizardPageContentControl() {
			this.InitializeComponent();

			if (!DesignModeHelper.IsDesignMode) {
				myNormalTablePanel1.ShowGrid= FieldCreationImplTablePanel.ConfigShowGridTyped();

				this._cloudCheckBoxes= new[] {
																		 new CloudCheckBoxInfo { CheckBox= this.storeCloud1CheckEdit },
																		 new CloudCheckBoxInfo { CheckBox= this.storeCloud2CheckEdit },
																		 new CloudCheckBoxInfo { CheckBox= this.storeCloud3CheckEdit },
																		 new CloudCheckBoxInfo { CheckBox= this.storeCloud4CheckEdit },
																		 new CloudCheckBoxInfo { CheckBox= this.storeCloud5CheckEdit },
																		 new CloudCheckBoxInfo { CheckBox= this.storeCloud6CheckEdit },
																		 new CloudCheckBoxInfo { CheckBox= this.storeCloud7CheckEdit },
																	 };

				// Any cloud box toggle refreshes the UI; these handlers are attached here rather
				// than in InitializeComponent.
				this._cloudCheckBoxes.ForEach(cb => {
					if (cb.CheckBox!=null) {
						cb.CheckBox.CheckedChanged+= (sender, args) => this.PerformUpdateUI();
					}
				});
			}
		}



		/// <summary>
		/// True when no publishing server is configured, or when its protocol is anything other
		/// than ServerPluginInterface.
		/// </summary>
		private bool canPublishOnline {
			get {
				if (!_canPublishOnline.HasValue) {
					WebPublishingServer server= MainHost.Instance.Project.SettingsPublishing.PublishingServer;

					this._canPublishOnline= (server==null) || (server.WebPublishingProtocol!=WebPublishingProtocolType.ServerPluginInterface);
				}

				return _canPublishOnline.GetValueOrDefault();
			}
		}



		public override void FillItemToControls() {
			base.FillItemToControls();

			WebProject project= MainHost.Instance.Project;
			WebUser user= project.SettingsGeneral.CurrentUser;

			ProjectBackupSettings projectBackupSettings= new ProjectBackupSettings(project, MainHost.Instance);

			var cbs= this._cloudCheckBoxes;

			// Invisible locations are included, so slot indexes match the full location list.
			CloudLocation[] cloudLocations= CloudLocationController.GetLocations(showInvisible: true);

			// Location i fills slot i and is pre-checked when its unique name appears,
			// case-insensitively, in the project's cloud names. With three locations, slots 0 to 2
			// are shown and the loop below hides slots 3 to 6.
			for (int i = 0; i<cloudLocations.Length; i++) {
				var cbi= cbs?[i];
				CloudLocation location= cloudLocations[i];

				if (cbi!=null) {
					cbi.Visible= true;

					if (cbi.CheckBox!=null) {
						cbi.CheckBox.Visible= true;
						cbi.CheckBox.Text= "Speichern in " + location.Name;
						cbi.CheckBox.Tag= location.UniqueName;

						cbi.CheckBox.Checked= (projectBackupSettings.CloudLocationUniqueNames!=null) && projectBackupSettings.CloudLocationUniqueNames.Any(l => l.EqualsNoCase(location.UniqueName));
					}
				}
			}

			if (cbs!=null) {
				// Unused slots are unchecked, hidden and have their table row collapsed; their
				// Visible flag being false keeps them out of CanNext and FillInfos.
				for (int i = cloudLocations.Length; i<cbs.Length; i++) {
					MyCheckEdit check= cbs[i].CheckBox;

					if (check!=null) {
						check.Checked= false;
						check.Visible= false;

						check.SetParentTablePanelRowVisibility(false);
					}

					cbs[i].Visible= false;
				}
			}

			// A persisted per-user value overrides the project default. The full path goes to Tag
			// and ToolTip, and only the shortened form goes to Text.
			string folderPath= ConvertHelper.ToString(PersistanceHelper.RestoreValue(user, "BackupDestinationFolderPathControl.Text", projectBackupSettings.DestinationFolderPath?.FullName));

			this.BackupDestinationFolderPathControl.Text= ProducerStringHelper.GetShortenedPath(folderPath, shortenedLength: ShortenedLength, flipFirst: ShortenedAlt);
			this.BackupDestinationFolderPathControl.Tag= folderPath;
			this.BackupDestinationFolderPathControl.ToolTip= folderPath;

			storeNormalLocationCheckEdit.Checked= ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(
																														user,
																														"storeNormalLocationCheckEdit.Checked",
																														projectBackupSettings.WantRegularDestination));
			publishToFtpCheckBox  .Checked= ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(
																														user,
																														"publishToFtpCheckBox.Checked",
																														projectBackupSettings.PublishToFtp));

			// Second pass that overrides the first loop's Checked with the value persisted under
			// the control name plus ".Checked". The default is the same project match, using the
			// Tag set above; a slot whose Tag was never set defaults to false.
			if (this._cloudCheckBoxes!=null) {
				foreach (var checkBox in this._cloudCheckBoxes) {
					if (checkBox.CheckBox!=null) {
						checkBox.CheckBox.Checked= ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(
																														user,
																														checkBox.CheckBox.Name+".Checked",
																														((projectBackupSettings.CloudLocationUniqueNames!=null) && (checkBox.CheckBox.Tag!=null) && projectBackupSettings.CloudLocationUniqueNames.Any(n => n.EqualsNoCase(checkBox.CheckBox.Tag as string)))));
					}
				}
			}
		}



		/// <summary>
		/// Writes under the same keys FillItemToControls reads, saving the full path from Tag
		/// rather than the shortened Text.
		/// </summary>
		public override void FillControlsToItem() {
			base.FillControlsToItem();

			WebUser user= MainHost.Instance.Project.SettingsGeneral.CurrentUser;

			PersistanceHelper.SaveValue(
																	user,
																	"storeNormalLocationCheckEdit.Checked",
																	storeNormalLocationCheckEdit.Checked);
			PersistanceHelper.SaveValue(
																	user,
																	"BackupDestinationFolderPathControl.Text",
																	BackupDestinationFolderPathControl.Tag as string);
			PersistanceHelper.SaveValue(
																	user,
																	"publishToFtpCheckBox.Checked",
																	publishToFtpCheckBox  .Checked);

			// Saves every slot, hidden ones included.
			if (this._cloudCheckBoxes!=null) {
				foreach (var checkBox in this._cloudCheckBoxes) {
					PersistanceHelper.SaveValue(
																			user,
																			(checkBox.CheckBox?.Name)+".Checked",
																			(checkBox.CheckBox?.Checked));
				}
			}

			user.Flush();
		}



		/// <summary>
		/// Does nothing unless CanDoUpdateUI allows it. The folder edit is usable only while the
		/// regular location is checked.
		/// </summary>
		public override void DoUpdateUI(UpdateUIInformation information) {
			if (information.CanDoUpdateUI(this.UuiController)) {
				base.DoUpdateUI(information);

				this.BackupDestinationFolderPathControl.Enabled= this.storeNormalLocationCheckEdit.Checked;

				// The web server option is forced off and hidden; no code here shows it again.
				if (!canPublishOnline) {
					this.publishToFtpCheckBox.Checked= false;
					this.publishToFtpCheckBox.Visible= false;
				}
			}
		}



		/// <summary>
		/// Resets to the application's backup folder, turns the regular location on and clears
		/// every cloud box; the web server box is left as is.
		/// </summary>
		public void SetDefaults() {
			string folderPath= ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName;

			this.BackupDestinationFolderPathControl.Text= ProducerStringHelper.GetShortenedPath(folderPath, shortenedLength: ShortenedLength, flipFirst: ShortenedAlt);
			this.BackupDestinationFolderPathControl.Tag= folderPath;
			this.BackupDestinationFolderPathControl.ToolTip= folderPath;

			this.storeNormalLocationCheckEdit.Checked= true;

			this._cloudCheckBoxes?.ForEach(cb => { if (cb.CheckBox!=null) { cb.CheckBox.Checked= false; } });
		}



		/// <summary>
		/// Setting Handled stops the editor's own link handling after the online command runs.
		/// </summary>
		private void myHyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e) {
			MainHost.Instance.ExecuteOnlineCommand("LocalCloudBackupCreate", null);
			e.Handled= true;
		}



		private void storeNormalLocationCheckEdit_CheckedChanged(object sender, EventArgs e) {
			this.PerformUpdateUI();
		}



		private void BackupDestinationFolderPathControl_EditValueChanged(object sender, EventArgs e) {
			this.PerformUpdateUI();
		}

		/// <summary>
		/// The path edit is read-only, so this dialog is how the user changes the folder. It opens
		/// at the current full path, and on cancel nothing changes.
		/// </summary>
		private void BackupDestinationFolderPathControl_ButtonClick(object sender, ButtonPressedEventArgs e) {
			FolderSelector selector= new FolderSelector(
																							this.FindForm(),
																							this.BackupDestinationFolderPathControl.Tag as string);

			if (selector.ShowDialog()==System.Windows.Forms.DialogResult.OK) {
				string path= selector.FolderPath.FullName;

				this.BackupDestinationFolderPathControl.Text= ProducerStringHelper.GetShortenedPath(path, shortenedLength: ShortenedLength, flipFirst: ShortenedAlt);
				this.BackupDestinationFolderPathControl.Tag= path;
				this.BackupDestinationFolderPathControl.ToolTip= path;

				this.PerformUpdateUI();
			}
		}



		internal void FillInfos(CreateBackupSkinnedWizardForm.BackupWorkerInformation ei) {
			ei.WantPublishToWebServer= publishToFtpCheckBox.Checked;

			ei.WantRegularLocation=storeNormalLocationCheckEdit.Checked;

			// An empty or whitespace-only path yields a null DestinationFolderPath.
			string destinationPath= (BackupDestinationFolderPathControl?.Tag as string)?.Trim();
			ei.DestinationFolderPath= string.IsNullOrEmpty(destinationPath) ? null : new DirectoryInfo(destinationPath);


			// Only visible, checked slots contribute, and their Tag supplies the location unique
			// names.
			ei.CloudLocationUniqueNames=this._cloudCheckBoxes?.Where(c => (c!=null)&&c.Visible&&(c.CheckBox!=null)&&c.CheckBox.Checked).Select(c => c.CheckBox?.Tag).Cast<string>().ToArray();
		}



		private void publishToFtpCheckBox_CheckedChanged(object sender, EventArgs e) {
			this.PerformUpdateUI();
		}



		/// <summary>
		/// Refreshes the UI first, then refuses when the regular location is on but the Tag path
		/// doesn't exist, or when it is off and no visible cloud box is checked. For example,
		/// regular off with two visible unchecked slots gives false, and regular off with no
		/// visible slots also gives false, because All on an empty set is true. The web server box
		/// is not considered, and a null slot array always allows next.
		/// </summary>
		public bool CanNext() {
			this.PerformUpdateUI();

			return !(this._cloudCheckBoxes!=null&&
								 (
									 (this.storeNormalLocationCheckEdit.Checked && !Directory.Exists(this.BackupDestinationFolderPathControl.Tag as string))
								 || (!this.storeNormalLocationCheckEdit.Checked && this._cloudCheckBoxes.Where(cb => cb.Visible).All(cb => cb.CheckBox!=null && cb.CheckBox.Checked==false))
								 )
							);
		}



		/// <summary>
		/// The defaults button is offered when the regular location is off, or when the chosen path
		/// differs, case-insensitively, from the application's backup folder.
		/// </summary>
		public bool WantShowDefaultsButton() {
			string folderPath= ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName;

			return !this.storeNormalLocationCheckEdit.Checked || !(this.BackupDestinationFolderPathControl.Tag as string).EqualsNoCase(folderPath);
		}



		protected override void Dispose(bool disposing) {
			if (disposing && (components!=null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}



		/// <summary>
		/// Layout: row 0 holds the regular-location box, row 1 the path edit, rows 2 to 8 the cloud
		/// boxes, row 9 the web server box, row 10 a relative filler and row 11 the info link.
		/// </summary>
		private void InitializeComponent() {
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1= new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			System.ComponentModel.ComponentResourceManager resources= new System.ComponentModel.ComponentResourceManager(typeof(CreateBackupCloudWizardPageContentControl));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1= new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2= new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3= new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4= new DevExpress.Utils.SerializableAppearanceObject();
			this.storeCloud1CheckEdit= new MyCheckEdit();
			this.storeCloud2CheckEdit= new MyCheckEdit();
			this.storeCloud3CheckEdit= new MyCheckEdit();
			this.storeCloud4CheckEdit= new MyCheckEdit();
			this.storeCloud5CheckEdit= new MyCheckEdit();
			this.storeCloud6CheckEdit= new MyCheckEdit();
			this.storeCloud7CheckEdit= new MyCheckEdit();
			this.storeNormalLocationCheckEdit= new MyCheckEdit();
			this.publishToFtpCheckBox= new MyCheckEdit();
			this.BackupDestinationFolderPathControl= new MyButtonEdit();
			this.myHyperLinkEdit2= new MyHyperLinkEdit();
			this.myNormalTablePanel1= new MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud1CheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud2CheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud3CheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud4CheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud5CheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud6CheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud7CheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.storeNormalLocationCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.publishToFtpCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupDestinationFolderPathControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupDestinationFolderPathControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// storeCloud1CheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeCloud1CheckEdit, 0);
			this.storeCloud1CheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeCloud1CheckEdit.EditValue= true;
			this.storeCloud1CheckEdit.Location= new System.Drawing.Point(0, 68);
			this.storeCloud1CheckEdit.Name= "storeCloud1CheckEdit";
			this.storeCloud1CheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeCloud1CheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeCloud1CheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeCloud1CheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeCloud1CheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeCloud1CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeCloud1CheckEdit.Properties.AutoWidth= true;
			this.storeCloud1CheckEdit.Properties.Caption= "<Cloud>";
			this.myNormalTablePanel1.SetRow(this.storeCloud1CheckEdit, 2);
			this.storeCloud1CheckEdit.Size= new System.Drawing.Size(76, 17);
			this.storeCloud1CheckEdit.TabIndex= 13;
			// 
			// storeCloud2CheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeCloud2CheckEdit, 0);
			this.storeCloud2CheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeCloud2CheckEdit.EditValue= true;
			this.storeCloud2CheckEdit.Location= new System.Drawing.Point(0, 92);
			this.storeCloud2CheckEdit.Name= "storeCloud2CheckEdit";
			this.storeCloud2CheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeCloud2CheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeCloud2CheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeCloud2CheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeCloud2CheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeCloud2CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeCloud2CheckEdit.Properties.AutoWidth= true;
			this.storeCloud2CheckEdit.Properties.Caption= "<Cloud>";
			this.myNormalTablePanel1.SetRow(this.storeCloud2CheckEdit, 3);
			this.storeCloud2CheckEdit.Size= new System.Drawing.Size(76, 17);
			this.storeCloud2CheckEdit.TabIndex= 14;
			// 
			// storeCloud3CheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeCloud3CheckEdit, 0);
			this.storeCloud3CheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeCloud3CheckEdit.EditValue= true;
			this.storeCloud3CheckEdit.Location= new System.Drawing.Point(0, 116);
			this.storeCloud3CheckEdit.Name= "storeCloud3CheckEdit";
			this.storeCloud3CheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeCloud3CheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeCloud3CheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeCloud3CheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeCloud3CheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeCloud3CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeCloud3CheckEdit.Properties.AutoWidth= true;
			this.storeCloud3CheckEdit.Properties.Caption= "<Cloud>";
			this.myNormalTablePanel1.SetRow(this.storeCloud3CheckEdit, 4);
			this.storeCloud3CheckEdit.Size= new System.Drawing.Size(76, 17);
			this.storeCloud3CheckEdit.TabIndex= 15;
			// 
			// storeCloud4CheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeCloud4CheckEdit, 0);
			this.storeCloud4CheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeCloud4CheckEdit.EditValue= true;
			this.storeCloud4CheckEdit.Location= new System.Drawing.Point(0, 140);
			this.storeCloud4CheckEdit.Name= "storeCloud4CheckEdit";
			this.storeCloud4CheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeCloud4CheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeCloud4CheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeCloud4CheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeCloud4CheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeCloud4CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeCloud4CheckEdit.Properties.AutoWidth= true;
			this.storeCloud4CheckEdit.Properties.Caption= "<Cloud>";
			this.myNormalTablePanel1.SetRow(this.storeCloud4CheckEdit, 5);
			this.storeCloud4CheckEdit.Size= new System.Drawing.Size(76, 17);
			this.storeCloud4CheckEdit.TabIndex= 16;
			// 
			// storeCloud5CheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeCloud5CheckEdit, 0);
			this.storeCloud5CheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeCloud5CheckEdit.EditValue= true;
			this.storeCloud5CheckEdit.Location= new System.Drawing.Point(0, 164);
			this.storeCloud5CheckEdit.Name= "storeCloud5CheckEdit";
			this.storeCloud5CheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeCloud5CheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeCloud5CheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeCloud5CheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeCloud5CheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeCloud5CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeCloud5CheckEdit.Properties.AutoWidth= true;
			this.storeCloud5CheckEdit.Properties.Caption= "<Cloud>";
			this.myNormalTablePanel1.SetRow(this.storeCloud5CheckEdit, 6);
			this.storeCloud5CheckEdit.Size= new System.Drawing.Size(76, 17);
			this.storeCloud5CheckEdit.TabIndex= 17;
			// 
			// storeCloud6CheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeCloud6CheckEdit, 0);
			this.storeCloud6CheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeCloud6CheckEdit.EditValue= true;
			this.storeCloud6CheckEdit.Location= new System.Drawing.Point(0, 188);
			this.storeCloud6CheckEdit.Name= "storeCloud6CheckEdit";
			this.storeCloud6CheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeCloud6CheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeCloud6CheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeCloud6CheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeCloud6CheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeCloud6CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeCloud6CheckEdit.Properties.AutoWidth= true;
			this.storeCloud6CheckEdit.Properties.Caption= "<Cloud>";
			this.myNormalTablePanel1.SetRow(this.storeCloud6CheckEdit, 7);
			this.storeCloud6CheckEdit.Size= new System.Drawing.Size(76, 17);
			this.storeCloud6CheckEdit.TabIndex= 18;
			// 
			// storeCloud7CheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeCloud7CheckEdit, 0);
			this.storeCloud7CheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeCloud7CheckEdit.EditValue= true;
			this.storeCloud7CheckEdit.Location= new System.Drawing.Point(0, 212);
			this.storeCloud7CheckEdit.Name= "storeCloud7CheckEdit";
			this.storeCloud7CheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeCloud7CheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeCloud7CheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeCloud7CheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeCloud7CheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeCloud7CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeCloud7CheckEdit.Properties.AutoWidth= true;
			this.storeCloud7CheckEdit.Properties.Caption= "<Cloud>";
			this.myNormalTablePanel1.SetRow(this.storeCloud7CheckEdit, 8);
			this.storeCloud7CheckEdit.Size= new System.Drawing.Size(76, 17);
			this.storeCloud7CheckEdit.TabIndex= 19;
			// 
			// storeNormalLocationCheckEdit
			// 
			this.myNormalTablePanel1.SetColumn(this.storeNormalLocationCheckEdit, 0);
			this.storeNormalLocationCheckEdit.Dock= System.Windows.Forms.DockStyle.Left;
			this.storeNormalLocationCheckEdit.EditValue= true;
			this.storeNormalLocationCheckEdit.Location= new System.Drawing.Point(0, 0);
			this.storeNormalLocationCheckEdit.Name= "storeNormalLocationCheckEdit";
			this.storeNormalLocationCheckEdit.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.storeNormalLocationCheckEdit.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.storeNormalLocationCheckEdit.Properties.Appearance.Options.UseFont= true;
			this.storeNormalLocationCheckEdit.Properties.Appearance.Options.UseForeColor= true;
			this.storeNormalLocationCheckEdit.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.storeNormalLocationCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.storeNormalLocationCheckEdit.Properties.AutoWidth= true;
			this.storeNormalLocationCheckEdit.Properties.Caption= "Speichern in Ordner:";
			this.myNormalTablePanel1.SetRow(this.storeNormalLocationCheckEdit, 0);
			this.storeNormalLocationCheckEdit.Size= new System.Drawing.Size(144, 17);
			this.storeNormalLocationCheckEdit.TabIndex= 11;
			this.storeNormalLocationCheckEdit.CheckedChanged+= new System.EventHandler(this.storeNormalLocationCheckEdit_CheckedChanged);
			// 
			// publishToFtpCheckBox
			// 
			this.myNormalTablePanel1.SetColumn(this.publishToFtpCheckBox, 0);
			this.publishToFtpCheckBox.Dock= System.Windows.Forms.DockStyle.Left;
			this.publishToFtpCheckBox.EditValue= true;
			this.publishToFtpCheckBox.Location= new System.Drawing.Point(0, 250);
			this.publishToFtpCheckBox.Margin= new System.Windows.Forms.Padding(0, 14, 0, 7);
			this.publishToFtpCheckBox.Name= "publishToFtpCheckBox";
			this.publishToFtpCheckBox.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.publishToFtpCheckBox.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.publishToFtpCheckBox.Properties.Appearance.Options.UseFont= true;
			this.publishToFtpCheckBox.Properties.Appearance.Options.UseForeColor= true;
			this.publishToFtpCheckBox.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.publishToFtpCheckBox.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.publishToFtpCheckBox.Properties.AutoWidth= true;
			this.publishToFtpCheckBox.Properties.Caption= "Auf meinen Webserver speichern";
			this.myNormalTablePanel1.SetRow(this.publishToFtpCheckBox, 9);
			this.publishToFtpCheckBox.Size= new System.Drawing.Size(216, 17);
			this.publishToFtpCheckBox.TabIndex= 20;
			this.publishToFtpCheckBox.CheckedChanged+= new System.EventHandler(this.publishToFtpCheckBox_CheckedChanged);
			// 
			// BackupDestinationFolderPathControl
			// 
			this.myNormalTablePanel1.SetColumn(this.BackupDestinationFolderPathControl, 0);
			this.BackupDestinationFolderPathControl.Dock= System.Windows.Forms.DockStyle.Fill;
			this.BackupDestinationFolderPathControl.Location= new System.Drawing.Point(0, 24);
			this.BackupDestinationFolderPathControl.Margin= new System.Windows.Forms.Padding(0, 0, 0, 14);
			this.BackupDestinationFolderPathControl.Name= "BackupDestinationFolderPathControl";
			this.BackupDestinationFolderPathControl.Properties.AllowGlyphSkinning= DevExpress.Utils.DefaultBoolean.True;
			this.BackupDestinationFolderPathControl.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.BackupDestinationFolderPathControl.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.BackupDestinationFolderPathControl.Properties.Appearance.Options.UseFont= true;
			this.BackupDestinationFolderPathControl.Properties.Appearance.Options.UseForeColor= true;
			this.BackupDestinationFolderPathControl.Properties.AppearanceDisabled.ForeColor= System.Drawing.Color.FromArgb(185, 185, 185);
			this.BackupDestinationFolderPathControl.Properties.AppearanceDisabled.Options.UseForeColor= true;
			this.BackupDestinationFolderPathControl.Properties.AutoHeight= false;
			editorButtonImageOptions1.SvgImage= ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
			serializableAppearanceObject1.ForeColor= System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject1.Options.UseForeColor= true;
			serializableAppearanceObject1.Options.UseTextOptions= true;
			serializableAppearanceObject2.ForeColor= System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject2.Options.UseForeColor= true;
			serializableAppearanceObject2.Options.UseTextOptions= true;
			serializableAppearanceObject3.ForeColor= System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject3.Options.UseForeColor= true;
			serializableAppearanceObject3.Options.UseTextOptions= true;
			serializableAppearanceObject4.ForeColor= System.Drawing.Color.FromArgb(54, 59, 67);
			serializableAppearanceObject4.Options.UseForeColor= true;
			serializableAppearanceObject4.Options.UseTextOptions= true;
			this.BackupDestinationFolderPathControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																							new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Durchsuchen", null, null, DevExpress.Utils.ToolTipAnchor.Default)
																																						});
			this.BackupDestinationFolderPathControl.Properties.ContextImageOptions.AllowGlyphSkinning= DevExpress.Utils.DefaultBoolean.True;
			this.BackupDestinationFolderPathControl.Properties.NullValuePrompt= null;
			this.BackupDestinationFolderPathControl.Properties.ReadOnly= true;
			this.BackupDestinationFolderPathControl.Properties.ShowNullValuePrompt= DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
			this.myNormalTablePanel1.SetRow(this.BackupDestinationFolderPathControl, 1);
			this.BackupDestinationFolderPathControl.Size= new System.Drawing.Size(281, 30);
			this.BackupDestinationFolderPathControl.TabIndex= 12;
			this.BackupDestinationFolderPathControl.ButtonClick+= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BackupDestinationFolderPathControl_ButtonClick);
			this.BackupDestinationFolderPathControl.EditValueChanged+= new System.EventHandler(this.BackupDestinationFolderPathControl_EditValueChanged);
			// 
			// myHyperLinkEdit2
			// 
			this.myHyperLinkEdit2.AllowAutoWidth= true;
			this.myHyperLinkEdit2.CausesValidation= false;
			this.myNormalTablePanel1.SetColumn(this.myHyperLinkEdit2, 0);
			this.myHyperLinkEdit2.Dock= System.Windows.Forms.DockStyle.Right;
			this.myHyperLinkEdit2.EditValue= "Weitere Infos";
			this.myHyperLinkEdit2.HoverColor= System.Drawing.Color.Empty;
			this.myHyperLinkEdit2.Location= new System.Drawing.Point(168, 312);
			this.myHyperLinkEdit2.Margin= new System.Windows.Forms.Padding(0);
			this.myHyperLinkEdit2.Name= "myHyperLinkEdit2";
			this.myHyperLinkEdit2.Properties.AllowFocused= false;
			this.myHyperLinkEdit2.Properties.Appearance.BackColor= System.Drawing.Color.Transparent;
			this.myHyperLinkEdit2.Properties.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.myHyperLinkEdit2.Properties.Appearance.ForeColor= System.Drawing.Color.FromArgb(0, 98, 163);
			this.myHyperLinkEdit2.Properties.Appearance.Options.UseBackColor= true;
			this.myHyperLinkEdit2.Properties.Appearance.Options.UseFont= true;
			this.myHyperLinkEdit2.Properties.Appearance.Options.UseForeColor= true;
			this.myHyperLinkEdit2.Properties.Appearance.Options.UseTextOptions= true;
			this.myHyperLinkEdit2.Properties.Appearance.TextOptions.HAlignment= DevExpress.Utils.HorzAlignment.Far;
			this.myHyperLinkEdit2.Properties.BorderStyle= DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.myHyperLinkEdit2.Properties.ReadOnly= true;
			this.myNormalTablePanel1.SetRow(this.myHyperLinkEdit2, 11);
			this.myHyperLinkEdit2.Size= new System.Drawing.Size(113, 22);
			this.myHyperLinkEdit2.TabIndex= 21;
			this.myHyperLinkEdit2.TabStop= false;
			this.myHyperLinkEdit2.OpenLink+= new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.myHyperLinkEdit2_OpenLink);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize= false;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
																											 new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
																										 });
			this.myNormalTablePanel1.Controls.Add(this.myHyperLinkEdit2);
			this.myNormalTablePanel1.Controls.Add(this.storeNormalLocationCheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.publishToFtpCheckBox);
			this.myNormalTablePanel1.Controls.Add(this.storeCloud7CheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.storeCloud6CheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.storeCloud5CheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.storeCloud4CheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.storeCloud3CheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.storeCloud2CheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.storeCloud1CheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.BackupDestinationFolderPathControl);
			this.myNormalTablePanel1.Dock= System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location= new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name= "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
																									new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)
																								});
			this.myNormalTablePanel1.Size= new System.Drawing.Size(281, 334);
			this.myNormalTablePanel1.TabIndex= 22;
			// 
			// CreateBackupCloudWizardPageContentControl
			// 
			this.Appearance.BackColor= System.Drawing.Color.Transparent;
			this.Appearance.Font= new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Appearance.ForeColor= System.Drawing.Color.FromArgb(79, 79, 79);
			this.Appearance.Options.UseBackColor= true;
			this.Appearance.Options.UseFont= true;
			this.Appearance.Options.UseForeColor= true;
			this.AutoScaleDimensions= new System.Drawing.SizeF(8F, 20F);
			this.AutoScaleMode= System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Name= "CreateBackupCloudWizardPageContentControl";
			this.Size= new System.Drawing.Size(281, 334);
			((System.ComponentModel.ISupportInitialize)(this.storeCloud1CheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud2CheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud3CheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud4CheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud5CheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud6CheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storeCloud7CheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.storeNormalLocationCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.publishToFtpCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupDestinationFolderPathControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackupDestinationFolderPathControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}



		/// <summary>
		/// Visible is tracked apart from the check box's own visibility. FillItemToControls sets
		/// it, and CanNext and FillInfos read it.
		/// </summary>
		internal sealed class CloudCheckBoxInfo {
			public MyCheckEdit CheckBox{ get; init; }
			public bool Visible{ get; set; }
		}
	}

}
