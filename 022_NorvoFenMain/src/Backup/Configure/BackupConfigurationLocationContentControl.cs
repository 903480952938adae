/*
 * Lets the user choose where a project backup goes: a regular folder, up to seven cloud locations,
 * and the project's own web server. FillItemToControls loads a ProjectBackupSettings for the
 * current project into the editors. FillInfos writes the editors back into such an object.
 * SetDefaults and WantShowDefaultsButton compare the editors against values kept through
 * PersistanceHelper, and CanOK checks that at least one usable destination is chosen. The folder
 * editor shows a shortened path in Text and keeps the full path in Tag, so both must always be set
 * together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Cloud;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeGui.MiscTools;
using ZetaShortPaths;
using NorvoFen.Main.NativeDialogs;

namespace NorvoFen.Main.Backup.Configure
{
    public class BackupConfigurationLocationContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set to true in FillItemToControls when the publishing server copies to a UNC path, and
        /// never reset here. While true, SetDefaults and FillInfos force FTP publishing off, and
        /// WantShowDefaultsButton skips the FTP comparison.
        /// </summary>
        private bool _forbidFtpPublish;

        private BackupConfigurationForm _owner;
        /// <summary>
        /// Slot i pairs with location i from CloudLocationController.GetLocations, in storeCloud1
        /// to storeCloud7 order. Each slot's Visible flag records whether it is in use, and
        /// FillInfos and CanOK only look at visible slots.
        /// </summary>
        private readonly Create.CreateBackupCloudWizardPageContentControl.CloudCheckBoxInfo[] _cloudCheckBoxes;
        private const int ShortenedLength = 45;
        private const bool ShortenedAlt = true;

        private IContainer components;
        private MyCheckEdit storeCloud1CheckEdit;
        private MyCheckEdit storeCloud2CheckEdit;
        private MyCheckEdit storeCloud3CheckEdit;
        private MyCheckEdit storeCloud4CheckEdit;
        private MyCheckEdit storeCloud5CheckEdit;
        private MyCheckEdit storeCloud6CheckEdit;
        private MyCheckEdit storeCloud7CheckEdit;
        private MyHyperLinkEdit myHyperLinkEdit2;
        private MyCheckEdit storeNormalLocationCheckEdit;
        private MyCheckEdit publishToFtpCheckBox;
        private MyButtonEdit BackupDestinationFolderPathControl;
        private MyNormalTablePanel myNormalTablePanel1;

        public BackupConfigurationLocationContentControl()
        {
            InitializeComponent();

            // In the designer the array stays null, which is why later methods null-check
            // _cloudCheckBoxes.
            if (DesignModeHelper.IsDesignMode)
                return;

            myNormalTablePanel1.ShowGrid = PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();

            _cloudCheckBoxes =
                [
                new(){ CheckBox = storeCloud1CheckEdit },
                new(){ CheckBox = storeCloud2CheckEdit },
                new(){ CheckBox = storeCloud3CheckEdit },
                new(){ CheckBox = storeCloud4CheckEdit },
                new(){ CheckBox = storeCloud5CheckEdit },
                new(){ CheckBox = storeCloud6CheckEdit },
                new(){ CheckBox = storeCloud7CheckEdit },
                ];

            _cloudCheckBoxes
                .ForEach(cb =>
                {
                    if (cb.CheckBox is not null)
                        cb.CheckBox.CheckedChanged +=
                            (a, b) =>
                            {
                                PerformUpdateUI();
                            };
                });
        }

        public void Initialize(BackupConfigurationForm owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Does nothing when the update controller refuses the update. Otherwise it enables the
        /// folder editor only while the regular-folder check box is ticked.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);

            BackupDestinationFolderPathControl.Enabled = storeNormalLocationCheckEdit.Checked;
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            var p = AppHost.MainHost.Instance.Project;
            var bs = new ProjectBackupSettings(p, AppHost.MainHost.Instance);

            storeNormalLocationCheckEdit.Checked = bs.WantRegularDestination;

            // If the project has no destination of its own, this falls back to the application's
            // global backup folder.
            var folderPath
                = (bs.DestinationFolderPath is null)
                    ? ((IGlobalFolderEnvironment)AppHost.MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName
                    : bs.DestinationFolderPath.FullName;
            BackupDestinationFolderPathControl.Text = folderPath.GetShortenedPath(ShortenedLength, ShortenedAlt);
            // Tag carries the full path. FillInfos, WantShowDefaultsButton, CanOK and the folder
            // dialog all read Tag rather than the shortened Text.
            BackupDestinationFolderPathControl.Tag = folderPath;
            BackupDestinationFolderPathControl.ToolTip = folderPath;

            publishToFtpCheckBox.Checked = bs.PublishToFtp;

            var pp = p.SettingsPublishing.PublishingServer;
            // Publishing by copying to a UNC path has no server to upload to, so the FTP option is
            // cleared and hidden.
            if (pp is not null && pp.WebPublishingProtocol == WebPublishingProtocolType.CopyFolderToUncPath)
            {
                _forbidFtpPublish = true;

                publishToFtpCheckBox.Checked = false;
                publishToFtpCheckBox.Visible = false;
            }

            var c = _cloudCheckBoxes;
            // Indexing c[i] requires at most seven locations. An eighth would throw
            // IndexOutOfRangeException.
            var points = CloudLocationController.GetLocations(true);
            for (int i = 0; i < points.Length; ++i)
            {
                if (c is not null)
                {
                    var cb = c[i];
                    var location = points[i];

                    cb.Visible = true;
                    if (cb.CheckBox is not null)
                    {
                        cb.CheckBox.Visible = true;

                        cb.CheckBox.Text = "Speichern in " + location.Name;
                        cb.CheckBox.Tag = location.UniqueName;
                        // A slot is checked when the saved unique names contain this location's
                        // unique name, compared with EqualsNoCase. With no saved list, every slot
                        // is left unchecked.
                        cb.CheckBox.Checked
                            = bs.CloudLocationUniqueNames is not null
                            && bs.CloudLocationUniqueNames.Any(l =>
                            {
                                return l.EqualsNoCase(location.UniqueName);
                            });
                    }
                }
            }

            // Slots past the last location are unchecked and hidden so that FillInfos leaves them
            // out. For example, with three locations, slots 3 to 6 are hidden.
            if (c is not null)
                for (int i = points.Length; i < c.Length; ++i)
                {
                    var cb = c[i].CheckBox;
                    if (cb is not null)
                    {
                        cb.Checked = false;
                        cb.Visible = false;
                    }

                    c[i].Visible = false;
                }

            // Moves the FTP check box up into the first unused slot. With three locations this is
            // slot 3 (storeCloud4), so the FTP box takes its Top. When all seven slots are used
            // there is no hidden slot, and the FTP box keeps its designer position.
            var firstHidden = c?.FirstOrDefault(c => !c.Visible);
            if (firstHidden is not null)
            {
                if (c is not null)
                    if (c.Any(c => c.Visible))
                    {
                        // This is only a fallback for a hidden slot without a check box. With the
                        // designer positions (FTP 250, slot 7 212, slot 6 188), the result is 38 -
                        // 24 = 14.
                        var oldVerticalDifference = publishToFtpCheckBox.Top - storeCloud7CheckEdit.Top;
                        var verticalDifference = storeCloud7CheckEdit.Top - storeCloud6CheckEdit.Top;
                        var difference = oldVerticalDifference - verticalDifference;
                        publishToFtpCheckBox.Top = firstHidden.CheckBox?.Top ?? difference;

                        return;
                    }

                publishToFtpCheckBox.Top = firstHidden.CheckBox?.Top ?? 0;
            }
        }

        /// <summary>
        /// Reads each cloud default by a key built from the check box's Tag, which
        /// FillItemToControls sets. This method should therefore run after FillItemToControls. The
        /// FTP default is true when nothing is stored.
        /// </summary>
        public void SetDefaults()
        {
            storeNormalLocationCheckEdit.Checked = true;

            if (_cloudCheckBoxes is not null)
                foreach (var cb in _cloudCheckBoxes)
                {
                    if (cb.CheckBox is not null)
                        cb.CheckBox.Checked
                            = PersistanceHelper
                                .RestoreValue($"DefaultBackupToCloudStorage-{cb.CheckBox.Tag}")
                                .ToBoolean();
                }

            var folderPath = ((IGlobalFolderEnvironment)AppHost.MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName;
            BackupDestinationFolderPathControl.Text = folderPath.GetShortenedPath(ShortenedLength, ShortenedAlt);
            BackupDestinationFolderPathControl.Tag = folderPath;
            BackupDestinationFolderPathControl.ToolTip = folderPath;

            publishToFtpCheckBox.Checked
                = !_forbidFtpPublish
                && PersistanceHelper
                    .RestoreValue("DefaultBackupToOwnFtpStorage")
                    .ToBoolean(true);
        }

        /// <summary>
        /// Returns false only when every editor already matches the defaults that SetDefaults would
        /// apply. In the designer, where the array is null, it always returns true.
        /// </summary>
        public bool WantShowDefaultsButton()
        {
            if (_cloudCheckBoxes is not null)
                if (storeNormalLocationCheckEdit.Checked
                    && _cloudCheckBoxes.All(cb => cb.CheckBox is not null && cb.CheckBox.Checked == PersistanceHelper.RestoreValue($"DefaultBackupToCloudStorage-{cb.CheckBox.Tag}").ToBoolean())
                    && BackupDestinationFolderPathControl.Tag as string ==
                        ((IGlobalFolderEnvironment)AppHost.MainHost.Instance)?.FolderStorageManager.BackupFolder?.FullName
                    && (_forbidFtpPublish || publishToFtpCheckBox.Checked == PersistanceHelper.RestoreValue("DefaultBackupToOwnFtpStorage").ToBoolean(true)))
                    return false;

            return true;
        }

        /// <summary>
        /// Only visible, checked cloud slots contribute their Tag as a unique name. FTP publishing
        /// stays off whenever it is forbidden, whatever the check box shows.
        /// </summary>
        public void FillInfos(ProjectBackupSettings bs)
        {
            bs.WantRegularDestination = storeNormalLocationCheckEdit.Checked;
            bs.PublishToFtp = publishToFtpCheckBox.Checked && !_forbidFtpPublish;
            bs.DestinationFolderPath = new DirectoryInfo(BackupDestinationFolderPathControl.Tag as string ?? string.Empty);
            bs.CloudLocationUniqueNames
                = _cloudCheckBoxes
                    ?.Where(c => c is not null && c.Visible && c.CheckBox is not null && c.CheckBox.Checked)
                    .Select(c => c.CheckBox.Tag).Cast<string>().ToArray();
        }

        private void BackupDestinationFolderPathControl_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void storeCloud1CheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void publishToFtpCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void storeNormalLocationCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// The selector opens at the current full path and is owned by the form passed to
        /// Initialize. Text, Tag and ToolTip change only when the dialog returns OK.
        /// </summary>
        private void BackupDestinationFolderPathControl_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var fs = new FolderSelector(_owner, BackupDestinationFolderPathControl.Tag as string);
            if (fs.ShowDialog() == DialogResult.OK)
            {
                var folderPath = fs.FolderPath.FullName;
                BackupDestinationFolderPathControl.Text = folderPath.GetShortenedPath(ShortenedLength, false);
                BackupDestinationFolderPathControl.Tag = folderPath;
                BackupDestinationFolderPathControl.ToolTip = folderPath;

                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Marking the event as handled stops the link's default navigation, so the online command
        /// runs instead.
        /// </summary>
        private void myHyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e)
        {
            e.Handled = true;

            AppHost.MainHost.Instance.ExecuteOnlineCommand("LocalCloudBackupConfiguration");
        }

        /// <summary>
        /// Fails when the folder is ticked but the path in Tag does not exist, because
        /// Directory.Exists returns false for a missing path or null. It also fails when the folder
        /// is unticked and no visible cloud slot is checked. FTP alone does not count, so folder
        /// unticked, FTP ticked and no cloud gives false.
        /// </summary>
        public bool CanOK()
        {
            if (_cloudCheckBoxes is not null)
                return
                    !((storeNormalLocationCheckEdit.Checked && !Directory.Exists(BackupDestinationFolderPathControl.Tag as string))
                    || (!storeNormalLocationCheckEdit.Checked && _cloudCheckBoxes.Where(cb => cb.Visible).All(c => !(c.CheckBox?.Checked ?? true))));

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel rows are: 0 the folder check box, 1 the path editor, 2 to 8 the cloud slots, 9
        /// FTP, 10 a relative filler, and 11 the link.
        /// </summary>
        private void InitializeComponent()
        {
            var editorButtonImageOptions2 = new EditorButtonImageOptions();
            var resources = new ComponentResourceManager(typeof(BackupConfigurationLocationContentControl));
            var serializableAppearanceObject5 = new SerializableAppearanceObject();
            var serializableAppearanceObject6 = new SerializableAppearanceObject();
            var serializableAppearanceObject7 = new SerializableAppearanceObject();
            var serializableAppearanceObject8 = new SerializableAppearanceObject();
            storeCloud1CheckEdit = new MyCheckEdit();
            storeCloud2CheckEdit = new MyCheckEdit();
            storeCloud3CheckEdit = new MyCheckEdit();
            storeCloud4CheckEdit = new MyCheckEdit();
            storeCloud5CheckEdit = new MyCheckEdit();
            storeCloud6CheckEdit = new MyCheckEdit();
            storeCloud7CheckEdit = new MyCheckEdit();
            myHyperLinkEdit2 = new MyHyperLinkEdit();
            storeNormalLocationCheckEdit = new MyCheckEdit();
            publishToFtpCheckBox = new MyCheckEdit();
            BackupDestinationFolderPathControl = new MyButtonEdit();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)storeCloud1CheckEdit.Properties).BeginInit();
            ((ISupportInitialize)storeCloud2CheckEdit.Properties).BeginInit();
            ((ISupportInitialize)storeCloud3CheckEdit.Properties).BeginInit();
            ((ISupportInitialize)storeCloud4CheckEdit.Properties).BeginInit();
            ((ISupportInitialize)storeCloud5CheckEdit.Properties).BeginInit();
            ((ISupportInitialize)storeCloud6CheckEdit.Properties).BeginInit();
            ((ISupportInitialize)storeCloud7CheckEdit.Properties).BeginInit();
            ((ISupportInitialize)myHyperLinkEdit2.Properties).BeginInit();
            ((ISupportInitialize)storeNormalLocationCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)publishToFtpCheckBox.Properties).BeginInit();
            ((ISupportInitialize)BackupDestinationFolderPathControl).BeginInit();
            ((ISupportInitialize)BackupDestinationFolderPathControl.Properties).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // storeCloud1CheckEdit
            // 
            storeCloud1CheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeCloud1CheckEdit, 0);
            storeCloud1CheckEdit.Dock = DockStyle.Left;
            storeCloud1CheckEdit.EditValue = true;
            storeCloud1CheckEdit.Location = new Point(0, 68);
            storeCloud1CheckEdit.Name = "storeCloud1CheckEdit";
            storeCloud1CheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeCloud1CheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeCloud1CheckEdit.Properties.Appearance.Options.UseFont = true;
            storeCloud1CheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeCloud1CheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeCloud1CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeCloud1CheckEdit.Properties.AutoWidth = true;
            storeCloud1CheckEdit.Properties.Caption = "<Cloud>";
            myNormalTablePanel1.SetRow(storeCloud1CheckEdit, 2);
            storeCloud1CheckEdit.Size = new Size(76, 17);
            storeCloud1CheckEdit.TabIndex = 13;
            storeCloud1CheckEdit.CheckedChanged += new EventHandler(storeCloud1CheckEdit_CheckedChanged);
            // 
            // storeCloud2CheckEdit
            // 
            storeCloud2CheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeCloud2CheckEdit, 0);
            storeCloud2CheckEdit.Dock = DockStyle.Left;
            storeCloud2CheckEdit.EditValue = true;
            storeCloud2CheckEdit.Location = new Point(0, 92);
            storeCloud2CheckEdit.Name = "storeCloud2CheckEdit";
            storeCloud2CheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeCloud2CheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeCloud2CheckEdit.Properties.Appearance.Options.UseFont = true;
            storeCloud2CheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeCloud2CheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeCloud2CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeCloud2CheckEdit.Properties.AutoWidth = true;
            storeCloud2CheckEdit.Properties.Caption = "<Cloud>";
            myNormalTablePanel1.SetRow(storeCloud2CheckEdit, 3);
            storeCloud2CheckEdit.Size = new Size(76, 17);
            storeCloud2CheckEdit.TabIndex = 14;
            storeCloud2CheckEdit.CheckedChanged += new EventHandler(storeCloud1CheckEdit_CheckedChanged);
            // 
            // storeCloud3CheckEdit
            // 
            storeCloud3CheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeCloud3CheckEdit, 0);
            storeCloud3CheckEdit.Dock = DockStyle.Left;
            storeCloud3CheckEdit.EditValue = true;
            storeCloud3CheckEdit.Location = new Point(0, 116);
            storeCloud3CheckEdit.Name = "storeCloud3CheckEdit";
            storeCloud3CheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeCloud3CheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeCloud3CheckEdit.Properties.Appearance.Options.UseFont = true;
            storeCloud3CheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeCloud3CheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeCloud3CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeCloud3CheckEdit.Properties.AutoWidth = true;
            storeCloud3CheckEdit.Properties.Caption = "<Cloud>";
            myNormalTablePanel1.SetRow(storeCloud3CheckEdit, 4);
            storeCloud3CheckEdit.Size = new Size(76, 17);
            storeCloud3CheckEdit.TabIndex = 15;
            storeCloud3CheckEdit.CheckedChanged += new EventHandler(storeCloud1CheckEdit_CheckedChanged);
            // 
            // storeCloud4CheckEdit
            // 
            storeCloud4CheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeCloud4CheckEdit, 0);
            storeCloud4CheckEdit.Dock = DockStyle.Left;
            storeCloud4CheckEdit.EditValue = true;
            storeCloud4CheckEdit.Location = new Point(0, 140);
            storeCloud4CheckEdit.Name = "storeCloud4CheckEdit";
            storeCloud4CheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeCloud4CheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeCloud4CheckEdit.Properties.Appearance.Options.UseFont = true;
            storeCloud4CheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeCloud4CheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeCloud4CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeCloud4CheckEdit.Properties.AutoWidth = true;
            storeCloud4CheckEdit.Properties.Caption = "<Cloud>";
            myNormalTablePanel1.SetRow(storeCloud4CheckEdit, 5);
            storeCloud4CheckEdit.Size = new Size(76, 17);
            storeCloud4CheckEdit.TabIndex = 16;
            storeCloud4CheckEdit.CheckedChanged += new EventHandler(storeCloud1CheckEdit_CheckedChanged);
            // 
            // storeCloud5CheckEdit
            // 
            storeCloud5CheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeCloud5CheckEdit, 0);
            storeCloud5CheckEdit.Dock = DockStyle.Left;
            storeCloud5CheckEdit.EditValue = true;
            storeCloud5CheckEdit.Location = new Point(0, 164);
            storeCloud5CheckEdit.Name = "storeCloud5CheckEdit";
            storeCloud5CheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeCloud5CheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeCloud5CheckEdit.Properties.Appearance.Options.UseFont = true;
            storeCloud5CheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeCloud5CheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeCloud5CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeCloud5CheckEdit.Properties.AutoWidth = true;
            storeCloud5CheckEdit.Properties.Caption = "<Cloud>";
            myNormalTablePanel1.SetRow(storeCloud5CheckEdit, 6);
            storeCloud5CheckEdit.Size = new Size(76, 17);
            storeCloud5CheckEdit.TabIndex = 17;
            storeCloud5CheckEdit.CheckedChanged += new EventHandler(storeCloud1CheckEdit_CheckedChanged);
            // 
            // storeCloud6CheckEdit
            // 
            storeCloud6CheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeCloud6CheckEdit, 0);
            storeCloud6CheckEdit.Dock = DockStyle.Left;
            storeCloud6CheckEdit.EditValue = true;
            storeCloud6CheckEdit.Location = new Point(0, 188);
            storeCloud6CheckEdit.Name = "storeCloud6CheckEdit";
            storeCloud6CheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeCloud6CheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeCloud6CheckEdit.Properties.Appearance.Options.UseFont = true;
            storeCloud6CheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeCloud6CheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeCloud6CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeCloud6CheckEdit.Properties.AutoWidth = true;
            storeCloud6CheckEdit.Properties.Caption = "<Cloud>";
            myNormalTablePanel1.SetRow(storeCloud6CheckEdit, 7);
            storeCloud6CheckEdit.Size = new Size(76, 17);
            storeCloud6CheckEdit.TabIndex = 18;
            storeCloud6CheckEdit.CheckedChanged += new EventHandler(storeCloud1CheckEdit_CheckedChanged);
            // 
            // storeCloud7CheckEdit
            // 
            storeCloud7CheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeCloud7CheckEdit, 0);
            storeCloud7CheckEdit.Dock = DockStyle.Left;
            storeCloud7CheckEdit.EditValue = true;
            storeCloud7CheckEdit.Location = new Point(0, 212);
            storeCloud7CheckEdit.Name = "storeCloud7CheckEdit";
            storeCloud7CheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeCloud7CheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeCloud7CheckEdit.Properties.Appearance.Options.UseFont = true;
            storeCloud7CheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeCloud7CheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeCloud7CheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeCloud7CheckEdit.Properties.AutoWidth = true;
            storeCloud7CheckEdit.Properties.Caption = "<Cloud>";
            myNormalTablePanel1.SetRow(storeCloud7CheckEdit, 8);
            storeCloud7CheckEdit.Size = new Size(76, 17);
            storeCloud7CheckEdit.TabIndex = 19;
            storeCloud7CheckEdit.CheckedChanged += new EventHandler(storeCloud1CheckEdit_CheckedChanged);
            // 
            // myHyperLinkEdit2
            // 
            myHyperLinkEdit2.AllowAutoWidth = true;
            myHyperLinkEdit2.CausesValidation = false;
            myNormalTablePanel1.SetColumn(myHyperLinkEdit2, 0);
            myHyperLinkEdit2.Dock = DockStyle.Right;
            myHyperLinkEdit2.EditValue = "Weitere Infos";
            myHyperLinkEdit2.HoverColor = Color.Empty;
            myHyperLinkEdit2.Location = new Point(293, 328);
            myHyperLinkEdit2.Margin = new Padding(0);
            myHyperLinkEdit2.Name = "myHyperLinkEdit2";
            myHyperLinkEdit2.Properties.AllowFocused = false;
            myHyperLinkEdit2.Properties.Appearance.BackColor = Color.Transparent;
            myHyperLinkEdit2.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            myHyperLinkEdit2.Properties.Appearance.ForeColor = Color.FromArgb(0, 98, 163);
            myHyperLinkEdit2.Properties.Appearance.Options.UseBackColor = true;
            myHyperLinkEdit2.Properties.Appearance.Options.UseFont = true;
            myHyperLinkEdit2.Properties.Appearance.Options.UseForeColor = true;
            myHyperLinkEdit2.Properties.Appearance.Options.UseTextOptions = true;
            myHyperLinkEdit2.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            myHyperLinkEdit2.Properties.BorderStyle = BorderStyles.NoBorder;
            myHyperLinkEdit2.Properties.ReadOnly = true;
            myNormalTablePanel1.SetRow(myHyperLinkEdit2, 11);
            myHyperLinkEdit2.Size = new Size(98, 22);
            myHyperLinkEdit2.TabIndex = 21;
            myHyperLinkEdit2.TabStop = false;
            myHyperLinkEdit2.OpenLink += new OpenLinkEventHandler(myHyperLinkEdit2_OpenLink);
            // 
            // storeNormalLocationCheckEdit
            // 
            storeNormalLocationCheckEdit.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(storeNormalLocationCheckEdit, 0);
            storeNormalLocationCheckEdit.Dock = DockStyle.Left;
            storeNormalLocationCheckEdit.EditValue = true;
            storeNormalLocationCheckEdit.Location = new Point(0, 0);
            storeNormalLocationCheckEdit.Name = "storeNormalLocationCheckEdit";
            storeNormalLocationCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            storeNormalLocationCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            storeNormalLocationCheckEdit.Properties.Appearance.Options.UseFont = true;
            storeNormalLocationCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            storeNormalLocationCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            storeNormalLocationCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            storeNormalLocationCheckEdit.Properties.AutoWidth = true;
            storeNormalLocationCheckEdit.Properties.Caption = "Speichern in Ordner:";
            myNormalTablePanel1.SetRow(storeNormalLocationCheckEdit, 0);
            storeNormalLocationCheckEdit.Size = new Size(144, 17);
            storeNormalLocationCheckEdit.TabIndex = 11;
            storeNormalLocationCheckEdit.CheckedChanged += new EventHandler(storeNormalLocationCheckEdit_CheckedChanged);
            // 
            // publishToFtpCheckBox
            // 
            publishToFtpCheckBox.AutoSizeInLayoutControl = true;
            myNormalTablePanel1.SetColumn(publishToFtpCheckBox, 0);
            publishToFtpCheckBox.Dock = DockStyle.Left;
            publishToFtpCheckBox.EditValue = true;
            publishToFtpCheckBox.Location = new Point(0, 250);
            publishToFtpCheckBox.Margin = new Padding(0, 14, 0, 7);
            publishToFtpCheckBox.Name = "publishToFtpCheckBox";
            publishToFtpCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            publishToFtpCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            publishToFtpCheckBox.Properties.Appearance.Options.UseFont = true;
            publishToFtpCheckBox.Properties.Appearance.Options.UseForeColor = true;
            publishToFtpCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            publishToFtpCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            publishToFtpCheckBox.Properties.AutoWidth = true;
            publishToFtpCheckBox.Properties.Caption = "Auf meinen Webserver speichern";
            myNormalTablePanel1.SetRow(publishToFtpCheckBox, 9);
            publishToFtpCheckBox.Size = new Size(216, 17);
            publishToFtpCheckBox.TabIndex = 20;
            publishToFtpCheckBox.CheckedChanged += new EventHandler(publishToFtpCheckBox_CheckedChanged);
            // 
            // BackupDestinationFolderPathControl
            // 
            myNormalTablePanel1.SetColumn(BackupDestinationFolderPathControl, 0);
            BackupDestinationFolderPathControl.Dock = DockStyle.Fill;
            BackupDestinationFolderPathControl.Location = new Point(0, 24);
            BackupDestinationFolderPathControl.Margin = new Padding(0, 0, 0, 14);
            BackupDestinationFolderPathControl.Name = "BackupDestinationFolderPathControl";
            BackupDestinationFolderPathControl.Properties.AllowGlyphSkinning = DefaultBoolean.True;
            BackupDestinationFolderPathControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            BackupDestinationFolderPathControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            BackupDestinationFolderPathControl.Properties.Appearance.Options.UseFont = true;
            BackupDestinationFolderPathControl.Properties.Appearance.Options.UseForeColor = true;
            BackupDestinationFolderPathControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            BackupDestinationFolderPathControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            BackupDestinationFolderPathControl.Properties.AutoHeight = false;
            editorButtonImageOptions2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("editorButtonImageOptions2.SvgImage");
            serializableAppearanceObject5.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject5.Options.UseForeColor = true;
            serializableAppearanceObject5.Options.UseTextOptions = true;
            serializableAppearanceObject6.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject6.Options.UseForeColor = true;
            serializableAppearanceObject6.Options.UseTextOptions = true;
            serializableAppearanceObject7.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject7.Options.UseForeColor = true;
            serializableAppearanceObject7.Options.UseTextOptions = true;
            serializableAppearanceObject8.ForeColor = Color.FromArgb(54, 59, 67);
            serializableAppearanceObject8.Options.UseForeColor = true;
            serializableAppearanceObject8.Options.UseTextOptions = true;
            BackupDestinationFolderPathControl.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, ToolTipAnchor.Default)});
            BackupDestinationFolderPathControl.Properties.ContextImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            BackupDestinationFolderPathControl.Properties.NullValuePrompt = null;
            BackupDestinationFolderPathControl.Properties.ReadOnly = true;
            BackupDestinationFolderPathControl.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            myNormalTablePanel1.SetRow(BackupDestinationFolderPathControl, 1);
            BackupDestinationFolderPathControl.Size = new Size(391, 30);
            BackupDestinationFolderPathControl.TabIndex = 12;
            BackupDestinationFolderPathControl.ButtonClick += new ButtonPressedEventHandler(BackupDestinationFolderPathControl_ButtonClick);
            BackupDestinationFolderPathControl.EditValueChanged += new EventHandler(BackupDestinationFolderPathControl_EditValueChanged);
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Controls.Add(myHyperLinkEdit2);
            myNormalTablePanel1.Controls.Add(storeNormalLocationCheckEdit);
            myNormalTablePanel1.Controls.Add(publishToFtpCheckBox);
            myNormalTablePanel1.Controls.Add(storeCloud7CheckEdit);
            myNormalTablePanel1.Controls.Add(storeCloud6CheckEdit);
            myNormalTablePanel1.Controls.Add(storeCloud5CheckEdit);
            myNormalTablePanel1.Controls.Add(storeCloud4CheckEdit);
            myNormalTablePanel1.Controls.Add(storeCloud3CheckEdit);
            myNormalTablePanel1.Controls.Add(storeCloud2CheckEdit);
            myNormalTablePanel1.Controls.Add(storeCloud1CheckEdit);
            myNormalTablePanel1.Controls.Add(BackupDestinationFolderPathControl);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F)});
            myNormalTablePanel1.Size = new Size(391, 350);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // BackupConfigurationLocationContentControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "BackupConfigurationLocationContentControl";
            Size = new Size(391, 350);
            ((ISupportInitialize)storeCloud1CheckEdit.Properties).EndInit();
            ((ISupportInitialize)storeCloud2CheckEdit.Properties).EndInit();
            ((ISupportInitialize)storeCloud3CheckEdit.Properties).EndInit();
            ((ISupportInitialize)storeCloud4CheckEdit.Properties).EndInit();
            ((ISupportInitialize)storeCloud5CheckEdit.Properties).EndInit();
            ((ISupportInitialize)storeCloud6CheckEdit.Properties).EndInit();
            ((ISupportInitialize)storeCloud7CheckEdit.Properties).EndInit();
            ((ISupportInitialize)myHyperLinkEdit2.Properties).EndInit();
            ((ISupportInitialize)storeNormalLocationCheckEdit.Properties).EndInit();
            ((ISupportInitialize)publishToFtpCheckBox.Properties).EndInit();
            ((ISupportInitialize)BackupDestinationFolderPathControl.Properties).EndInit();
            ((ISupportInitialize)BackupDestinationFolderPathControl).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
